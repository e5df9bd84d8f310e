/*
 * Writes the opening and closing of each report and developer export in XML, CSV or database form,
 * and enforces their order through the shared isHeaderWritten and isTrailerWritten flags. An XML
 * header opens the document and a root element named after exportType. The XML trailer closes both
 * and flushes, and the record writers in between check the header flag through
 * assertHeaderWritten. A CSV header is a column row, and a database header is one inserted row. A
 * second header call throws in every writer here, while the XML trailers return early once they
 * have run.
 */
using System;
using System.Globalization;
using System.Xml;

namespace IxdaRio.Reporting
{
  public abstract partial class XmlReportWriter
  {
    /// <summary>
    /// Opens the root element, named after the export type, stamped with the header; WriteTrailer closes it.
    /// </summary>
    public void WriteHeader(PrismReportHeader header)
    {
      // Only one header per writer is allowed: a repeat call throws before anything is written.
      if (isHeaderWritten)
        throw new Exception("Header has already been written.");
      writer.WriteStartDocument();
      // The root element name is exportType, which concrete writers such as
      // XmlNameResolutionWriter set in their constructors; when it is null the root falls back to
      // "Export".
      writer.WriteStartElement(exportType ?? "Export");
      writer.WriteAttributeString("Codebase", header.WorkspacePathValue);
      // The "o" format with the invariant culture gives the same round-trip text on every machine,
      // with fractional seconds and offset included.
      writer.WriteAttributeString("Timestamp", header.TimestampValue.ToString("o", CultureInfo.InvariantCulture));
      writer.WriteAttributeString("ApplicationProfile", header.ApplicationProfileValue);
      // The flag is set only after the root element and its attributes are written, so
      // assertHeaderWritten passes only once the root is open.
      isHeaderWritten = true;
    }

    public void WriteTrailer()
    {
      // A trailer without a header would close an element that was never opened, so it throws the
      // same message as assertHeaderWritten.
      if (!isHeaderWritten)
        throw new Exception("Header must be written before subsequent write operations.");
      // Repeat calls return here, so the root element is never closed twice.
      if (isTrailerWritten)
        return;
      // WriteEndElement closes whichever element is innermost, so every record element must
      // already be closed for this to end the root element.
      writer.WriteEndElement();
      writer.WriteEndDocument();
      // Flush pushes the buffered XML to the underlying output; without it, the end of the
      // document can stay in the writer's buffer.
      writer.Flush();
      isTrailerWritten = true;
    }

    /// <summary>
    /// The XML record writes call this first, so no record element can appear before the root
    /// element exists.
    /// </summary>
    internal void assertHeaderWritten()
    {
      if (!isHeaderWritten)
        throw new Exception("Header must be written before subsequent write operations.");
    }
  }

  public abstract partial class DatabaseReportWriter<RowType>
  {
    /// <summary>
    /// Inserts the header row; the rows written after it refer to its identity.
    /// </summary>
    public void WriteHeader(PrismReportHeader header)
    {
      if (isHeaderWritten)
        throw new Exception("Header has already been written.");
      // Insert writes the header row; if it throws, the flag stays false and the header can be
      // tried again.
      Insert(header);
      isHeaderWritten = true;
    }

    /// <summary>
    /// A database report has no closing row; the trailer only records that the report is finished.
    /// </summary>
    public void WriteTrailer() => isTrailerWritten = true;
  }
}

namespace IxdaRio.Reporting.Developer
{
  public abstract partial class XmlDeveloperWriter
  {
    /// <summary>
    /// This uses the same layout as XmlReportWriter.WriteHeader, with the values taken from the
    /// Codebase, Timestamp and ApplicationProfile of DeveloperExportHeader.
    /// </summary>
    public void WriteHeader(DeveloperExportHeader header)
    {
      if (isHeaderWritten)
        throw new Exception("Header has already been written.");
      writer.WriteStartDocument();
      writer.WriteStartElement(exportType ?? "Export");
      writer.WriteAttributeString("Codebase", header.Codebase);
      writer.WriteAttributeString("Timestamp", header.Timestamp.ToString("o", CultureInfo.InvariantCulture));
      writer.WriteAttributeString("ApplicationProfile", header.ApplicationProfile);
      isHeaderWritten = true;
    }

    public void WriteTrailer()
    {
      // Unlike XmlReportWriter.WriteTrailer, no header check comes first; a repeat call still
      // returns early here.
      if (isTrailerWritten)
        return;
      writer.WriteEndElement();
      writer.WriteEndDocument();
      writer.Flush();
      isTrailerWritten = true;
    }
  }

  public abstract partial class CsvDeveloperWriter<RowType>
  {
    /// <summary>
    /// The CSV header is the column row of RowType.
    /// </summary>
    public void WriteHeader(DeveloperExportHeader header)
    {
      if (isHeaderWritten)
        throw new Exception("Header has already been written.");
      // The column names come from RowType as the CSV writer maps it, and NextRecord ends that
      // line so the first data row starts on its own line.
      writer.WriteHeader<RowType>();
      writer.NextRecord();
      isHeaderWritten = true;
    }

    public void WriteTrailer()
    {
      // This flushes whatever the CSV writer still buffers; it can run more than once and needs no
      // header.
      writer.Flush();
      isTrailerWritten = true;
    }
  }

  public abstract partial class DatabaseDeveloperWriter<RowType>
  {
    public void WriteHeader(DeveloperExportHeader header)
    {
      if (isHeaderWritten)
        throw new Exception("Header has already been written.");
      Insert(header);
      isHeaderWritten = true;
    }

    public void WriteTrailer() => isTrailerWritten = true;
  }
}

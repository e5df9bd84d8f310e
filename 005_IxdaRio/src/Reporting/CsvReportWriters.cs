/*
 * Two CSV report writers built on CsvHelper. Each writes a row of field names once, then data
 * rows, and flushes when the trailer is written. Each keeps an isHeaderWritten flag, so a second
 * header is refused and data calls fail until the header is out. The usage writer keeps one
 * mutable record: the target-object and target-site calls fill it, and each source-site call
 * writes it out as a row.
 */
using System;
using CsvHelper;
using Vallavan.Index;
using Vallavan.Workspace;
using static Vallavan.Semantics.SemanticAnalysis;

namespace IxdaRio.Reporting
{
    /// <summary>
    /// Writes each resolved name as one NameResolutionData row, after a header row of the field names.
    /// </summary>
    public sealed class CsvNameResolutionWriter : INameResolutionWriter
    {
        internal CsvWriter writer;
        internal WorkspaceSymbolIndex symbols;
        /// <summary>
        /// Set only by WriteHeader. WriteNameResolution refuses to run while it is false, and
        /// WriteHeader refuses to run once it is true.
        /// </summary>
        internal bool isHeaderWritten;

        public CsvNameResolutionWriter(CsvWriter writer, WorkspaceSymbolIndex symbols)
        {
            this.writer = writer;
            this.symbols = symbols;
        }

        /// <summary>
        /// The PrismReportHeader argument is not written. The row holds the field names that
        /// CsvHelper derives from NameResolutionData, and NextRecord ends that row before any data
        /// row starts.
        /// </summary>
        public void WriteHeader(PrismReportHeader header)
        {
            if (isHeaderWritten)
                throw new Exception("Header has already been written.");
            writer.WriteHeader<NameResolutionData>();
            writer.NextRecord();
            isHeaderWritten = true;
        }

        /// <summary>
        /// Pushes the buffered rows out to the CsvWriter's output. The writer is not disposed here,
        /// so whoever built it still has to close it.
        /// </summary>
        public void WriteTrailer() => writer.Flush();

        public void WriteNameResolution(NameResolutionResult result)
        {
            if (!isHeaderWritten)
                throw new Exception("Header must be written before subsequent write operations.");
            writer.WriteRecord(NameResolutionData.OfResult(result, symbols));
            writer.NextRecord();
        }
    }

    /// <summary>
    /// Writes one UsageData row per source site, holding the target object and target site it
    /// belongs to.
    /// </summary>
    public sealed class CsvUsageWriter : IUsageWriter
    {
        internal CsvWriter writer;
        /// <summary>
        /// The row being built. WriteTargetObjectStart replaces it, WriteTargetSiteStart adds the
        /// declaration fields, and WriteSourceSite adds the source fields and emits it. The same
        /// object is written again for every source site of one target site.
        /// </summary>
        internal UsageData record;
        internal bool isHeaderWritten;

        public CsvUsageWriter(CsvWriter writer)
        {
            this.writer = writer;
            // Starts from an empty record, so a source site written before any target object still
            // yields a row with empty target fields.
            record = UsageData.CreateEmptyRecord();
        }

        private void assertHeaderWritten()
        {
            if (!isHeaderWritten)
                throw new Exception("Header must be written before subsequent write operations.");
        }

        public void WriteHeader(PrismReportHeader header)
        {
            if (isHeaderWritten)
                throw new Exception("Header has already been written.");
            writer.WriteHeader<UsageData>();
            writer.NextRecord();
            isHeaderWritten = true;
        }

        public void WriteTrailer() => writer.Flush();

        public void WriteTargetObjectStart(QualifiedObjectReference targetObject)
        {
            assertHeaderWritten();
            // A new record per target object keeps the site and source fields of the previous
            // object out of this object's rows.
            record = UsageData.CreateEmptyRecord();
            record.SetTargetObject(targetObject);
        }

        public void WriteTargetSiteStart(DeclarationReference targetSite)
        {
            assertHeaderWritten();
            // The record is not reset here, so the target-object fields set by
            // WriteTargetObjectStart stay on every row of this site. Only the declaration fields
            // that SetTargetDeclarationReference assigns change.
            record.SetTargetDeclarationReference(targetSite);
        }

        public void WriteSourceSite(Link sourceSite)
        {
            assertHeaderWritten();
            // One row per call. A target site with no source sites therefore produces no row, and
            // neither does a target object whose sites have none.
            record.SetSource(sourceSite);
            writer.WriteRecord(record);
            writer.NextRecord();
        }

        /// <summary>
        /// The stop calls emit nothing. Like the other calls, they only require the header to have
        /// been written first.
        /// </summary>
        public void WriteTargetSiteStop() => assertHeaderWritten();

        public void WriteTargetObjectStop() => assertHeaderWritten();
    }
}

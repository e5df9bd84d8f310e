/*
 * Writes developer-export data to SQL Server through Dapper instead of to a file. The abstract
 * base inserts one DeveloperExportHeader row and keeps its identity in headerId. The
 * name-resolution writer stamps that identity on every NameResolution row it inserts, so the
 * header insert has to run before any row. Each event handler first checks, through the self
 * reference cell, that the header has been written, and throws otherwise.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Dapper;
using Microsoft.Data.SqlClient;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Syntax;
using Vallavan.Semantics;
using Vallavan.Workspace;
using Vallavan.Basis.Graph;
using Vallavan.Index;

namespace IxdaRio.Reporting.Developer
{
    using Object = System.Object;

    [Serializable]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public abstract partial class DatabaseDeveloperWriter<RowType> : IDeveloperWriter
    {

        /// <summary>
        /// Export kind stored in the header row's ExportType column.
        /// </summary>
        internal string exportType;
        internal SqlConnection connection;
        /// <summary>
        /// Header and trailer state. The subclasses' assertHeaderWritten reads isHeaderWritten
        /// through their self cell.
        /// </summary>
        internal bool isHeaderWritten;
        internal bool isTrailerWritten;
        /// <summary>
        /// Identity of the inserted header row. It stays 0 until Insert(header) has run, and any
        /// rows inserted before that would carry 0.
        /// </summary>
        internal int headerId;

        /// <summary>
        /// Sends the insert and a SELECT of SCOPE_IDENTITY() in one batch, so the returned value is
        /// the identity generated by this insert. Single() throws unless exactly one value comes
        /// back.
        /// </summary>
        public void Insert(DeveloperExportHeader header)
        {
            var values = ExtraTopLevelOperators.CreateDictionary<string, object>([new Tuple<string, object>("ExportType", exportType),
                                  new Tuple<string, object>("Codebase", header.Codebase),
                                  new Tuple<string, object>("Timestamp", header.Timestamp),
                                  new Tuple<string, object>("ApplicationProfile", header.ApplicationProfile)]);

            this.headerId = connection.Query<int>(sql: @"insert into DeveloperExportHeader (ExportType, Codebase, Timestamp, ApplicationProfile) values (@ExportType, @CodeBase, @Timestamp, @ApplicationProfile); SELECT CAST(SCOPE_IDENTITY() as int)", param: values).Single();
        }
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    [Sealed]
    public sealed partial class DatabaseObjectDependencyDeveloperWriter : DatabaseDeveloperWriter<Triple<QualifiableObjectReference, ObjectDependencyType>>, IObjectDependencyDeveloperWriter
    {
        internal WorkspaceSymbolIndex symbols;
        internal SqlConnection connection;
        internal FSharpRef<DatabaseObjectDependencyDeveloperWriter> self;

        /// <summary>
        /// Checks the header flag, then passes the triple unchanged to this writer's Insert
        /// overload for triples.
        /// </summary>
        void IObjectDependencyDeveloperWriter.WriteObjectDependency(Vallavan.Basis.Graph.Triple<Vallavan.Index.ObjectGraphNode, Vallavan.Index.ObjectDependencyType> triple)
        {
            DatabaseObjectDependencyDeveloperWriter objectDependencyDeveloperWriter = this;
            assertHeaderWritten();
            objectDependencyDeveloperWriter.Insert(triple);
        }

        /// <summary>
        /// Throws unless the header flag, reached through self, has been set.
        /// </summary>
        internal void assertHeaderWritten()
        {
            if (self.contents.isHeaderWritten)
            {
                return;
            }
            throw new Exception("Header must be written before subsequent write operations.");
        }
    }
    
    [Serializable]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    [Sealed]
    public sealed class DatabaseNameResolutionDeveloperWriter : DatabaseDeveloperWriter<NameResolutionResult>, INameResolutionDeveloperWriter
    {
        internal WorkspaceSymbolIndex symbols;
        internal SqlConnection connection;
        internal FSharpRef<DatabaseNameResolutionDeveloperWriter> self;
        /// <summary>
        /// Inserts one NameResolution row with sixteen parameters: HeaderId, which links the row to
        /// the export header, and fifteen values copied from the record.
        /// </summary>
        public void Insert(NameResolutionData record)
        {
            var values = ExtraTopLevelOperators.CreateDictionary<string, object>([new Tuple<string, object>("HeaderId", headerId),
                                    new Tuple<string, object>("SourceModule", record.SourceModule),
                                    new Tuple<string, object>("SourceObjectType", record.SourceObjectType),
                                    new Tuple<string, object>("SourceObjectName", record.SourceObjectName),
                                    new Tuple<string, object>("SourceId", record.SourceId),
                                    new Tuple<string, object>("SourceIdKey", record.SourceIdKey),
                                    new Tuple<string, object>("TargetModule", record.TargetModule),
                                    new Tuple<string, object>("TargetObjectType", record.TargetObjectType),
                                    new Tuple<string, object>("TargetObjectName", record.TargetObjectName),
                                    new Tuple<string, object>("TargetDeclRefType", record.TargetDeclRefType),
                                    new Tuple<string, object>("TargetId", record.TargetId),
                                    new Tuple<string, object>("TargetIdKey", record.TargetIdKey),
                                    new Tuple<string, object>("TargetDataType", record.TargetDataType),
                                    new Tuple<string, object>("TargetEvent", record.TargetEvent),
                                    new Tuple<string, object>("UnresolvedReasonName", record.UnresolvedReasonName),
                                    new Tuple<string, object>("UnresolvedReasonMessage", record.UnresolvedReasonMessage)]);

            // Execute runs the insert without reading a result. Each parameter name matches a
            // dictionary key by name.
            connection.Execute(sql: @"insert into NameResolution (HeaderId, SourceModule, SourceObjectType, SourceObjectName, SourceId, SourceIdKey, TargetModule, TargetObjectType, TargetObjectName, TargetDeclRefType, TargetId, TargetIdKey, TargetDataType, TargetEvent, UnresolvedReasonName, UnresolvedReasonMessage) values (@HeaderId, @SourceModule, @SourceObjectType, @SourceObjectName, @SourceId, @SourceIdKey, @TargetModule, @TargetObjectType, @TargetObjectName, @TargetDeclRefType, @TargetId, @TargetIdKey, @TargetDataType, @TargetEvent, @UnresolvedReasonName, @UnresolvedReasonMessage);", param: values);
        }


        /// <summary>
        /// Maps the result with the symbol index through NameResolutionData.OfResult and inserts it
        /// as one row per call.
        /// </summary>
        void INameResolutionDeveloperWriter.WriteNameResolution(NameResolutionResult resolvedName)
        {
            DatabaseNameResolutionDeveloperWriter nameResolutionDeveloperWriter = this;
            assertHeaderWritten();
            nameResolutionDeveloperWriter.Insert(NameResolutionData.OfResult(resolvedName, nameResolutionDeveloperWriter.symbols));
        }

        /// <summary>
        /// Same header guard as the other writers; it throws a plain Exception when the flag is not
        /// set.
        /// </summary>
        internal void assertHeaderWritten()
        {
            if (self.contents.isHeaderWritten)
            {
                return;
            }
            throw new Exception("Header must be written before subsequent write operations.");
        }
    }
}

-- The tables of the developer reports' SQL output (PRISM_AL_DEVELOPER_SQL, else the LocalDB database
-- PrismDeveloper): one header row per export (its Id read back with SCOPE_IDENTITY), and the rows of
-- the object dependencies, usages and name resolution reports, each with the Id of its export in HeaderId.
-- The columns are those the inserts name (DatabaseReportWriter.cs, DatabaseWriters.Members.cs,
-- DatabaseNameResolutionWriter.cs, Developer/DatabaseDeveloperWriters.cs).

CREATE TABLE DeveloperExportHeader (
    Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    ExportType nvarchar(100) NOT NULL,
    Codebase nvarchar(max) NULL,
    [Timestamp] datetimeoffset NOT NULL,
    ApplicationProfile nvarchar(100) NULL
);

CREATE TABLE ObjectDependency (
    HeaderId int NOT NULL REFERENCES DeveloperExportHeader (Id),
    DependencyType nvarchar(100) NULL,
    SourceObjectType nvarchar(100) NULL,
    SourceObjectNamespace nvarchar(max) NULL,
    SourceObjectName nvarchar(max) NULL,
    TargetObjectType nvarchar(100) NULL,
    TargetObjectNamespace nvarchar(max) NULL,
    TargetObjectName nvarchar(max) NULL
);

CREATE TABLE Usage (
    HeaderId int NOT NULL REFERENCES DeveloperExportHeader (Id),
    TargetObjectType nvarchar(100) NULL,
    TargetObjectId int NULL,
    TargetObjectName nvarchar(max) NULL,
    TargetDeclRefType nvarchar(100) NULL,
    TargetDataType nvarchar(max) NULL,
    TargetEvent nvarchar(max) NULL,
    TargetDeclRefTypeReason nvarchar(max) NULL,
    TargetId nvarchar(max) NULL,
    TargetIdKey int NULL,
    SourceObjectType nvarchar(100) NULL,
    SourceObjectName nvarchar(max) NULL,
    SourceType nvarchar(100) NULL,
    SourceId nvarchar(max) NULL,
    SourceIdKey int NULL,
    Source2Id nvarchar(max) NULL,
    Source2IdKey int NULL,
    SourceLineNo int NULL,
    SourceDocLineNo int NULL,
    SourceNamespace nvarchar(max) NULL
);

CREATE TABLE NameResolution (
    HeaderId int NOT NULL REFERENCES DeveloperExportHeader (Id),
    SourceModule nvarchar(36) NULL,
    SourceObjectType nvarchar(100) NULL,
    SourceObjectName nvarchar(max) NULL,
    SourceId nvarchar(max) NULL,
    SourceIdKey int NULL,
    TargetModule nvarchar(36) NULL,
    TargetObjectType nvarchar(100) NULL,
    TargetObjectName nvarchar(max) NULL,
    TargetDeclRefType nvarchar(100) NULL,
    TargetId nvarchar(max) NULL,
    TargetIdKey int NULL,
    TargetDataType nvarchar(max) NULL,
    TargetEvent nvarchar(max) NULL,
    UnresolvedReasonName nvarchar(100) NULL,
    UnresolvedReasonMessage nvarchar(max) NULL
);

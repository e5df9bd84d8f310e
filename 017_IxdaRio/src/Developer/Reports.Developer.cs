using System;

namespace IxdaRio.Developer
{
  public static partial class Reports
  {
    /// <summary>
    /// The developer reports' SQL output: the connection string comes from the environment variable
    /// PRISM_AL_DEVELOPER_SQL, else the developer database on the local SQL Server LocalDB instance.
    /// </summary>
    internal static readonly ReportOutput developerSqlOutput = ReportOutput.NewSql(
      Environment.GetEnvironmentVariable("PRISM_AL_DEVELOPER_SQL")
      ?? @"Server=(localdb)\MSSQLLocalDB;Database=PrismDeveloper;Integrated Security=true;TrustServerCertificate=true");
  }
}

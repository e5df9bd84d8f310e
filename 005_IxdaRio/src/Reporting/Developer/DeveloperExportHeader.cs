/*
 * Immutable record that stamps one developer export with its timestamp, codebase and application
 * profile. Two headers are equal when all three fields are equal. Its hash code is built from the
 * same fields, so it stays consistent with that equality.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace IxdaRio.Reporting.Developer;

/// <summary>
/// Stamp of one developer export: the row the database writers insert into table DeveloperExportHeader.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class DeveloperExportHeader : IEquatable<DeveloperExportHeader>, IStructuralEquatable
{
  internal DateTimeOffset TimestampValue;
  internal string CodebaseValue;
  internal string ApplicationProfileValue;

  public DeveloperExportHeader(DateTimeOffset timestamp, string codebase, string applicationProfile)
  {
    TimestampValue = timestamp;
    CodebaseValue = codebase;
    ApplicationProfileValue = applicationProfile;
  }

  public DateTimeOffset Timestamp => TimestampValue;
  public string Codebase => CodebaseValue;
  public string ApplicationProfile => ApplicationProfileValue;

  /// <summary>
  /// Timestamps compare as instants, so 10:00 at +02:00 equals 08:00 at +00:00. The strings compare
  /// ordinally, and two null values count as equal. A null argument is never equal.
  /// </summary>
  public bool Equals(DeveloperExportHeader obj) =>
    obj != null && TimestampValue.Equals(obj.TimestampValue) && string.Equals(CodebaseValue, obj.CodebaseValue) && string.Equals(ApplicationProfileValue, obj.ApplicationProfileValue);

  public override bool Equals(object obj) => Equals(obj as DeveloperExportHeader);

  /// <summary>
  /// The comparer is not used; the result is always the field-wise Equals above.
  /// </summary>
  public bool Equals(object obj, IEqualityComparer comp) => Equals(obj as DeveloperExportHeader);

  /// <summary>
  /// The comparer is again not used. HashCode.Combine is seeded per process, so these hashes match
  /// within one run but must not be persisted or compared across runs.
  /// </summary>
  public int GetHashCode(IEqualityComparer comp) => HashCode.Combine(TimestampValue, CodebaseValue, ApplicationProfileValue);

  public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
}

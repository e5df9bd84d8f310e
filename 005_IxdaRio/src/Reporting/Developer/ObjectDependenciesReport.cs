/*
 * Defines four immutable option records that configure object-dependency reporting. One pairs a
 * symbol index with a dependency writer and an export header; three, for CSV, XML and SQL export,
 * pair a file name or connection string with a workspace source and a symbol index. Each record
 * takes all of its fields in the constructor and exposes them only through read-only properties.
 * Equality and hashing are structural: Equals compares field by field and stops at the first
 * mismatch, and GetHashCode folds the field hashes in a fixed order with a shift-and-add step, so
 * records with equal fields hash alike. ToString renders a record with F# structured formatting.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.LanguagePrimitives;
using Vallavan.Index;
using Vallavan.Workspace;

namespace IxdaRio.Reporting.Developer;

[RequireQualifiedAccess]
[CompilationMapping(SourceConstructFlags.Module)]
public static partial class ObjectDependenciesReport {
  /// <summary>
  /// Groups the inputs for writing a dependency report: the symbol index to read from, the writer
  /// to emit through, and the header to write. Its fields are set once in the constructor and never
  /// reassigned in this type.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class Options : IEquatable<ObjectDependenciesReport.Options>, IStructuralEquatable {
    /// <summary>
    /// Backing field for Symbols; it is the first field compared in Equals and the last one folded
    /// into the hash.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal WorkspaceSymbolIndex symbolIndex;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal IObjectDependencyDeveloperWriter dependencyWriter;

    /// <summary>
    /// The only field of this record that Equals and GetHashCode null-check themselves; a null
    /// header hashes as 0 and equals only another null header.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal DeveloperExportHeader exportHeader;

    [CompilationMapping(SourceConstructFlags.Field)]
    public WorkspaceSymbolIndex Symbols {
      [DebuggerNonUserCode] get { return this.symbolIndex; }
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public IObjectDependencyDeveloperWriter Writer {
      [DebuggerNonUserCode] get { return this.dependencyWriter; }
    }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public DeveloperExportHeader Header {
      [DebuggerNonUserCode] get { return this.exportHeader; }
    }

    /// <summary>
    /// DynamicDependency keeps every field and property of this type when the app is trimmed, so
    /// reflection-based formatting such as %+A in ToString can still reach them.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObjectDependenciesReport.Options))]
    public Options(WorkspaceSymbolIndex symbols, IObjectDependencyDeveloperWriter writer, DeveloperExportHeader header) {
      this.symbolIndex = symbols;
      this.dependencyWriter = writer;
      this.exportHeader = header;
    }

    /// <summary>
    /// The "%+A" format prints the record with its fields named; a new format object is built on
    /// every call.
    /// </summary>
    public override string ToString() {
      PrintfFormat<FSharpFunc<IxdaRio.Reporting.Developer.ObjectDependenciesReport.Options, string>, Unit, string, string, IxdaRio.Reporting.Developer.ObjectDependenciesReport.Options> pf = new PrintfFormat<FSharpFunc<IxdaRio.Reporting.Developer.ObjectDependenciesReport.Options, string>, Unit, string, string, IxdaRio.Reporting.Developer.ObjectDependenciesReport.Options>("%+A");
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<IxdaRio.Reporting.Developer.ObjectDependenciesReport.Options, string>>((PrintfFormat<FSharpFunc<IxdaRio.Reporting.Developer.ObjectDependenciesReport.Options, string>, Unit, string, string>)pf).Invoke(this);
    }

    /// <summary>
    /// Folds three field hashes in this order: header, then writer, then symbols. Each step
    /// computes num = -1640531527 + (fieldHash + (num &lt;&lt; 6) + (num &gt;&gt; 2)) in int
    /// arithmetic that wraps on overflow. Worked start: num is 0, so both shifts add 0, and a null
    /// header leaves num at -1640531527 after the first step. Reordering the steps changes every
    /// hash value.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) {
      if (this != null) {
        int num = 0;
        int num2 = -1640531527;
        DeveloperExportHeader developerExportHeader = this.exportHeader;
        num = num2 + (((developerExportHeader != null) ? ((DeveloperExportHeader)developerExportHeader).GetHashCode(comp) : 0) + ((num << 6) + (num >> 2)));
        // The writer and symbol index are hashed through comp with the F# generic hash, so the
        // comparer decides what these references contribute.
        num = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic<IObjectDependencyDeveloperWriter>(comp, this.dependencyWriter) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic<WorkspaceSymbolIndex>(comp, this.symbolIndex) + ((num << 6) + (num >> 2)));
        return num;
      } else {
        return 0;
      }
    }

    /// <summary>
    /// Delegates to the comparer overload and passes the F# generic equality comparer.
    /// </summary>
    public sealed override int GetHashCode() {
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Structural equality under comp, checking symbols, then writer, then header. It returns false
    /// at the first mismatch, and also when obj is not an Options.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) {
      if (this != null) {
        ObjectDependenciesReport.Options other = obj as ObjectDependenciesReport.Options;
        if (other != null) {
          if (HashCompare.GenericEqualityWithComparerIntrinsic<WorkspaceSymbolIndex>(comp, this.symbolIndex, other.symbolIndex)) {
            if (HashCompare.GenericEqualityWithComparerIntrinsic<IObjectDependencyDeveloperWriter>(comp, this.dependencyWriter, other.dependencyWriter)) {
              // A null header on this side matches only a null header on the other; a non-null one
              // decides by its own comparer-aware Equals.
              DeveloperExportHeader i = this.exportHeader;
              DeveloperExportHeader j = other.exportHeader;
              if (i != null) {
                return i.Equals(j, comp);
              } else {
                if (j == null) {
                  return true;
                } else {
                  return false;
                }
              }
            } else {
              return false;
            }
          } else {
            return false;
          }
        } else {
          return false;
        }
      } else {
        // Reached only when this is null: the result is true exactly when obj is also null.
        return !(obj != null);
      }
    }

    /// <summary>
    /// Typed equality that Equals(object) calls. It uses the F# ER equality intrinsic instead of a
    /// passed comparer, and it compares the header through its Equals(object) override.
    /// </summary>
    public bool Equals(ObjectDependenciesReport.Options obj) {
      if (this != null) {
        if (obj != null) {
          if (HashCompare.GenericEqualityERIntrinsic<WorkspaceSymbolIndex>(this.symbolIndex, obj.symbolIndex)) {
            if (HashCompare.GenericEqualityERIntrinsic<IObjectDependencyDeveloperWriter>(this.dependencyWriter, obj.dependencyWriter)) {
              DeveloperExportHeader developerExportHeader = this.exportHeader;
              DeveloperExportHeader developerExportHeader1 = obj.exportHeader;
              return developerExportHeader != null ? ((DeveloperExportHeader)developerExportHeader).Equals((object)developerExportHeader1) : developerExportHeader1 == null;
            } else {
              return false;
            }
          } else {
            return false;
          }
        } else {
          return false;
        }
      } else {
        return !(obj != null);
      }
    }

    /// <summary>
    /// Any obj that is not an Options, null included, is unequal; otherwise the typed Equals
    /// decides.
    /// </summary>
    public sealed override bool Equals(object obj) {
      ObjectDependenciesReport.Options other = obj as ObjectDependenciesReport.Options;
      if (other != null) {
        return this.Equals(other);
      } else {
        return false;
      }
    }
  }


  /// <summary>
  /// Represents options for CSV file export.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class CsvOptions : IEquatable<ObjectDependenciesReport.CsvOptions>, IStructuralEquatable {
    /// <summary>
    /// The file name is compared with ordinal string equality, so two names that differ only in
    /// case count as different options.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string outputFileName;

    /// <summary>
    /// Hashed and compared through its own GetHashCode(comp) and Equals members, which are called
    /// directly on the field.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal WorkspaceSourceRef workspaceSourceRef;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal WorkspaceSymbolIndex symbolIndex;

    [CompilationMapping(SourceConstructFlags.Field)]
    public string FileName {
      [DebuggerNonUserCode] get { return this.outputFileName; }
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public WorkspaceSourceRef WorkspaceSource {
      [DebuggerNonUserCode] get { return this.workspaceSourceRef; }
    }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public WorkspaceSymbolIndex Symbols {
      [DebuggerNonUserCode] get { return this.symbolIndex; }
    }

    /// <summary>
    /// Represents options for CSV file export.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObjectDependenciesReport.CsvOptions))]
    public CsvOptions(string fileName, WorkspaceSourceRef workspaceSource, WorkspaceSymbolIndex symbols) {
      // Arguments are stored as given, with no checks; a null file name is accepted and hashes as
      // 0.
      this.outputFileName = fileName;
      this.workspaceSourceRef = workspaceSource;
      this.symbolIndex = symbols;
    }

    public override string ToString() {
      PrintfFormat<FSharpFunc<IxdaRio.Reporting.Developer.ObjectDependenciesReport.CsvOptions, string>, Unit, string, string, IxdaRio.Reporting.Developer.ObjectDependenciesReport.CsvOptions> pf = new PrintfFormat<FSharpFunc<IxdaRio.Reporting.Developer.ObjectDependenciesReport.CsvOptions, string>, Unit, string, string, IxdaRio.Reporting.Developer.ObjectDependenciesReport.CsvOptions>("%+A");
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<IxdaRio.Reporting.Developer.ObjectDependenciesReport.CsvOptions, string>>((PrintfFormat<FSharpFunc<IxdaRio.Reporting.Developer.ObjectDependenciesReport.CsvOptions, string>, Unit, string, string>)pf).Invoke(this);
    }

    /// <summary>
    /// Hashes in the reverse of constructor order: symbols, then workspace source, then file name,
    /// with the same shift-and-add step as Options. The file name uses string.GetHashCode, which
    /// ignores comp, and a null name adds 0.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) {
      if (this != null) {
        int num = 0;
        num = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic<WorkspaceSymbolIndex>(comp, this.symbolIndex) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (this.workspaceSourceRef.GetHashCode(comp) + ((num << 6) + (num >> 2)));
        int num1 = -1640531527;
        string str = this.outputFileName;
        num = num1 + ((str != null ? ((object)str).GetHashCode() : 0) + ((num << 6) + (num >> 2)));
        return num;
      } else {
        return 0;
      }
    }

    public sealed override int GetHashCode() {
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Compares the file name first with ordinal string equality, where two nulls count as equal.
    /// It then compares the workspace source with comp, and the symbol index only if that matched;
    /// the conditional returns false on the first mismatch.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) {
      if (this != null) {
        ObjectDependenciesReport.CsvOptions other = obj as ObjectDependenciesReport.CsvOptions;
        if (other != null) {
          if (string.Equals(this.outputFileName, other.outputFileName)) {
            return ((WorkspaceSourceRef)this.workspaceSourceRef).Equals(other.workspaceSourceRef, comp) ? HashCompare.GenericEqualityWithComparerIntrinsic<WorkspaceSymbolIndex>(comp, this.symbolIndex, other.symbolIndex) : false;
          } else {
            return false;
          }
        } else {
          return false;
        }
      } else {
        return !(obj != null);
      }
    }

    /// <summary>
    /// Same order as the comparer overload, but it calls the workspace source's Equals without a
    /// comparer and uses the F# ER intrinsic for the symbol index.
    /// </summary>
    public bool Equals(ObjectDependenciesReport.CsvOptions obj) {
      if (this != null) {
        if (obj != null) {
          if (string.Equals(this.outputFileName, obj.outputFileName)) {
            return ((WorkspaceSourceRef)this.workspaceSourceRef).Equals(obj.workspaceSourceRef) ? HashCompare.GenericEqualityERIntrinsic<WorkspaceSymbolIndex>(this.symbolIndex, obj.symbolIndex) : false;
          } else {
            return false;
          }
        } else {
          return false;
        }
      } else {
        return !(obj != null);
      }
    }

    /// <summary>
    /// Objects of another type, including the other option records with the same layout, are never
    /// equal to a CsvOptions.
    /// </summary>
    public sealed override bool Equals(object obj) {
      ObjectDependenciesReport.CsvOptions other = obj as ObjectDependenciesReport.CsvOptions;
      if (other != null) {
        return this.Equals(other);
      } else {
        return false;
      }
    }
  }


  /// <summary>
  /// Represents options for XML file export.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class XmlOptions : IEquatable<ObjectDependenciesReport.XmlOptions>, IStructuralEquatable {
    /// <summary>
    /// Same field layout, hashing order and equality rules as CsvOptions. An XmlOptions and a
    /// CsvOptions with identical values are still unequal, because each Equals(object) accepts only
    /// its own type.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string outputFileName;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal WorkspaceSourceRef workspaceSourceRef;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal WorkspaceSymbolIndex symbolIndex;

    [CompilationMapping(SourceConstructFlags.Field)]
    public string FileName {
      [DebuggerNonUserCode] get { return this.outputFileName; }
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public WorkspaceSourceRef WorkspaceSource {
      [DebuggerNonUserCode] get { return this.workspaceSourceRef; }
    }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public WorkspaceSymbolIndex Symbols {
      [DebuggerNonUserCode] get { return this.symbolIndex; }
    }

    /// <summary>
    /// Represents options for XML file export.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObjectDependenciesReport.XmlOptions))]
    public XmlOptions(string fileName, WorkspaceSourceRef workspaceSource, WorkspaceSymbolIndex symbols) {
      // Stored as given; nothing checks that the file name is non-empty or that the symbol index
      // is present.
      this.outputFileName = fileName;
      this.workspaceSourceRef = workspaceSource;
      this.symbolIndex = symbols;
    }

    public override string ToString() {
      PrintfFormat<FSharpFunc<IxdaRio.Reporting.Developer.ObjectDependenciesReport.XmlOptions, string>, Unit, string, string, IxdaRio.Reporting.Developer.ObjectDependenciesReport.XmlOptions> pf = new PrintfFormat<FSharpFunc<IxdaRio.Reporting.Developer.ObjectDependenciesReport.XmlOptions, string>, Unit, string, string, IxdaRio.Reporting.Developer.ObjectDependenciesReport.XmlOptions>("%+A");
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<IxdaRio.Reporting.Developer.ObjectDependenciesReport.XmlOptions, string>>((PrintfFormat<FSharpFunc<IxdaRio.Reporting.Developer.ObjectDependenciesReport.XmlOptions, string>, Unit, string, string>)pf).Invoke(this);
    }

    /// <summary>
    /// Symbols, then workspace source, then file name. Equal CSV and XML options therefore produce
    /// the same hash while comparing unequal, which hash-based collections resolve through Equals.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) {
      if (this != null) {
        int num = 0;
        num = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic<WorkspaceSymbolIndex>(comp, this.symbolIndex) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (this.workspaceSourceRef.GetHashCode(comp) + ((num << 6) + (num >> 2)));
        int num1 = -1640531527;
        string str = this.outputFileName;
        num = num1 + ((str != null ? ((object)str).GetHashCode() : 0) + ((num << 6) + (num >> 2)));
        return num;
      } else {
        return 0;
      }
    }

    public sealed override int GetHashCode() {
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Ordinal file name check first, then the workspace source and symbol index under comp,
    /// returning false at the first mismatch.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) {
      if (this != null) {
        ObjectDependenciesReport.XmlOptions other = obj as ObjectDependenciesReport.XmlOptions;
        if (other != null) {
          if (string.Equals(this.outputFileName, other.outputFileName)) {
            return ((WorkspaceSourceRef)this.workspaceSourceRef).Equals(other.workspaceSourceRef, comp) ? HashCompare.GenericEqualityWithComparerIntrinsic<WorkspaceSymbolIndex>(comp, this.symbolIndex, other.symbolIndex) : false;
          } else {
            return false;
          }
        } else {
          return false;
        }
      } else {
        return !(obj != null);
      }
    }

    /// <summary>
    /// Comparer-free variant, reached through Equals(object); null obj is unequal unless this is
    /// also null.
    /// </summary>
    public bool Equals(ObjectDependenciesReport.XmlOptions obj) {
      if (this != null) {
        if (obj != null) {
          if (string.Equals(this.outputFileName, obj.outputFileName)) {
            return ((WorkspaceSourceRef)this.workspaceSourceRef).Equals(obj.workspaceSourceRef) ? HashCompare.GenericEqualityERIntrinsic<WorkspaceSymbolIndex>(this.symbolIndex, obj.symbolIndex) : false;
          } else {
            return false;
          }
        } else {
          return false;
        }
      } else {
        return !(obj != null);
      }
    }

    /// <summary>
    /// Casts with as, so null or a differently typed obj yields false without an exception.
    /// </summary>
    public sealed override bool Equals(object obj) {
      ObjectDependenciesReport.XmlOptions other = obj as ObjectDependenciesReport.XmlOptions;
      if (other != null) {
        return this.Equals(other);
      } else {
        return false;
      }
    }
  }


  /// <summary>
  /// Represents options for SQL DB export.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class SqlOptions : IEquatable<ObjectDependenciesReport.SqlOptions>, IStructuralEquatable {
    /// <summary>
    /// The connection string takes the file name's place in hashing and equality. It is compared
    /// ordinally, so strings that differ in case, spacing or key order count as different options.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string dbConnectionString;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal WorkspaceSourceRef workspaceSourceRef;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal WorkspaceSymbolIndex symbolIndex;

    [CompilationMapping(SourceConstructFlags.Field)]
    public string ConnectionString {
      [DebuggerNonUserCode] get { return this.dbConnectionString; }
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public WorkspaceSourceRef WorkspaceSource {
      [DebuggerNonUserCode] get { return this.workspaceSourceRef; }
    }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public WorkspaceSymbolIndex Symbols {
      [DebuggerNonUserCode] get { return this.symbolIndex; }
    }

    /// <summary>
    /// Represents options for SQL DB export.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObjectDependenciesReport.SqlOptions))]
    public SqlOptions(string connectionString, WorkspaceSourceRef workspaceSource, WorkspaceSymbolIndex symbols) {
      // The connection string is kept as given; nothing parses or checks it here.
      this.dbConnectionString = connectionString;
      this.workspaceSourceRef = workspaceSource;
      this.symbolIndex = symbols;
    }

    public override string ToString() {
      // "%+A" prints every field, so the returned text contains the full connection string.
      PrintfFormat<FSharpFunc<IxdaRio.Reporting.Developer.ObjectDependenciesReport.SqlOptions, string>, Unit, string, string, IxdaRio.Reporting.Developer.ObjectDependenciesReport.SqlOptions> pf = new PrintfFormat<FSharpFunc<IxdaRio.Reporting.Developer.ObjectDependenciesReport.SqlOptions, string>, Unit, string, string, IxdaRio.Reporting.Developer.ObjectDependenciesReport.SqlOptions>("%+A");
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<IxdaRio.Reporting.Developer.ObjectDependenciesReport.SqlOptions, string>>((PrintfFormat<FSharpFunc<IxdaRio.Reporting.Developer.ObjectDependenciesReport.SqlOptions, string>, Unit, string, string>)pf).Invoke(this);
    }

    /// <summary>
    /// Same three-step fold as the file-based records, with the connection string hashed last
    /// through string.GetHashCode; a null connection string adds 0.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) {
      if (this != null) {
        int num = 0;
        num = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic<WorkspaceSymbolIndex>(comp, this.symbolIndex) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (this.workspaceSourceRef.GetHashCode(comp) + ((num << 6) + (num >> 2)));
        int num1 = -1640531527;
        string str = this.dbConnectionString;
        num = num1 + ((str != null ? ((object)str).GetHashCode() : 0) + ((num << 6) + (num >> 2)));
        return num;
      } else {
        return 0;
      }
    }

    public sealed override int GetHashCode() {
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Connection string first, compared ordinally, then the workspace source and symbol index
    /// under comp; any mismatch returns false at once.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) {
      if (this != null) {
        ObjectDependenciesReport.SqlOptions other = obj as ObjectDependenciesReport.SqlOptions;
        if (other != null) {
          if (string.Equals(this.dbConnectionString, other.dbConnectionString)) {
            return ((WorkspaceSourceRef)this.workspaceSourceRef).Equals(other.workspaceSourceRef, comp) ? HashCompare.GenericEqualityWithComparerIntrinsic<WorkspaceSymbolIndex>(comp, this.symbolIndex, other.symbolIndex) : false;
          } else {
            return false;
          }
        } else {
          return false;
        }
      } else {
        return !(obj != null);
      }
    }

    /// <summary>
    /// Typed overload that Equals(object) uses; it compares the symbol index with the F# ER
    /// intrinsic and the workspace source with its plain Equals.
    /// </summary>
    public bool Equals(ObjectDependenciesReport.SqlOptions obj) {
      if (this != null) {
        if (obj != null) {
          if (string.Equals(this.dbConnectionString, obj.dbConnectionString)) {
            return ((WorkspaceSourceRef)this.workspaceSourceRef).Equals(obj.workspaceSourceRef) ? HashCompare.GenericEqualityERIntrinsic<WorkspaceSymbolIndex>(this.symbolIndex, obj.symbolIndex) : false;
          } else {
            return false;
          }
        } else {
          return false;
        }
      } else {
        return !(obj != null);
      }
    }

    /// <summary>
    /// Anything other than a SqlOptions, null included, is unequal; otherwise the typed Equals
    /// decides.
    /// </summary>
    public sealed override bool Equals(object obj) {
      ObjectDependenciesReport.SqlOptions other = obj as ObjectDependenciesReport.SqlOptions;
      if (other != null) {
        return this.Equals(other);
      } else {
        return false;
      }
    }
  }
}

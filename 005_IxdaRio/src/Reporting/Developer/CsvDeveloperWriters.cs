/*
 * Turns dependency, name-resolution and usage events into CSV rows through CsvHelper, or into XML
 * elements through an XmlWriter. CsvObjectDependency is a record of five strings with ordinal,
 * field-by-field equality, hashing and ordering, and it serves as the CSV row for one object
 * dependency. Each writer class implements one event interface. Every event handler shown first
 * checks, through the writer's self reference cell, that the header has been written, and throws
 * if it has not. The dependency and name-resolution writers emit one row per call, while the usage
 * writers are driven by paired start and stop calls: the CSV one fills a single row across them
 * and the XML one nests elements.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using CsvHelper;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Syntax;
using Vallavan.Semantics;
using Vallavan.Workspace;
using Vallavan.Basis.Graph;
using Vallavan.Index;
using CsvHelper.Configuration;
using static Vallavan.Semantics.SemanticAnalysis;

namespace IxdaRio.Reporting.Developer
{
    using Object = System.Object;
    
    /// <summary>
    /// Record of five strings for one object-dependency row. Equality, hashing and ordering all use
    /// every field in the order dependency type, source type, source name, target type, target
    /// name, so two rows with the same text in every field are equal and hash alike.
    /// </summary>
    [Serializable]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    public sealed class CsvObjectDependency : global::System.IEquatable<CsvObjectDependency>, global::System.Collections.IStructuralEquatable, global::System.IComparable<CsvObjectDependency>, global::System.IComparable, global::System.Collections.IStructuralComparable
    {
        /// <summary>
        /// Backing field for DependencyType. It is hidden from the debugger so that only the
        /// property shows there; the other four fields below follow the same pattern.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public string dependencyType;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public string sourceObjectType;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public string sourceObjectName;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public string targetObjectType;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public string targetObjectName;
        /// <summary>
        /// The field index 0 to 4 on these properties matches the constructor argument order and
        /// the order CompareFields uses.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
        public string DependencyType
        {
            get
            {
                return dependencyType;
            }
            set
            {
                dependencyType = value;
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
        public string SourceObjectType
        {
            get
            {
                return sourceObjectType;
            }
            set
            {
                sourceObjectType = value;
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
        public string SourceObjectName
        {
            get
            {
                return sourceObjectName;
            }
            set
            {
                sourceObjectName = value;
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
        public string TargetObjectType
        {
            get
            {
                return targetObjectType;
            }
            set
            {
                targetObjectType = value;
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
        public string TargetObjectName
        {
            get
            {
                return targetObjectName;
            }
            set
            {
                targetObjectName = value;
            }
        }
        /// <summary>
        /// DynamicDependency keeps every public and non-public field and property of this type when
        /// the assembly is trimmed, so members that are read by reflection, as CsvHelper's
        /// WriteRecord does, stay present.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CsvObjectDependency))]
        public CsvObjectDependency(string dependencyType, string sourceObjectType, string sourceObjectName, string targetObjectType, string targetObjectName)
        {
            this.dependencyType = dependencyType;
            this.sourceObjectType = sourceObjectType;
            this.sourceObjectName = sourceObjectName;
            this.targetObjectType = targetObjectType;
            this.targetObjectName = targetObjectName;
        }
        public override string ToString()
        {
            // Formats the record with the F# "%+A" pattern, which prints the structured record
            // value with its field names.
            return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<CsvObjectDependency, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<CsvObjectDependency, string>, global::Microsoft.FSharp.Core.Unit, string, string, CsvObjectDependency>("%+A")).Invoke(this);
        }
        /// <summary>
        /// Orders two rows by ordinal comparison of each field in turn and returns at the first
        /// difference. For example, equal dependency types with source types "Form" and "Table"
        /// give a negative result, because 'F' sorts before 'T'. CompareOrdinal places a null field
        /// before any non-null one.
        /// </summary>
        private static int CompareFields(CsvObjectDependency x, CsvObjectDependency y)
        {
            int result = string.CompareOrdinal(x.dependencyType, y.dependencyType);
            if (result != 0)
            {
                return result;
            }
            result = string.CompareOrdinal(x.sourceObjectType, y.sourceObjectType);
            if (result != 0)
            {
                return result;
            }
            result = string.CompareOrdinal(x.sourceObjectName, y.sourceObjectName);
            if (result != 0)
            {
                return result;
            }
            result = string.CompareOrdinal(x.targetObjectType, y.targetObjectType);
            if (result != 0)
            {
                return result;
            }
            return string.CompareOrdinal(x.targetObjectName, y.targetObjectName);
        }
        /// <summary>
        /// Folds the field hashes into one value, starting with targetObjectName and ending with
        /// dependencyType. Each step adds the constant, the field's hash and the previous value
        /// shifted left by 6 and right by 2, so the field order affects the result. A null field
        /// contributes 0, and overflow wraps around silently in the default unchecked context.
        /// </summary>
        private static int HashFields(CsvObjectDependency x)
        {
            int hash = 0;
            hash = -1640531527 + ((x.targetObjectName?.GetHashCode() ?? 0) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + ((x.targetObjectType?.GetHashCode() ?? 0) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + ((x.sourceObjectName?.GetHashCode() ?? 0) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + ((x.sourceObjectType?.GetHashCode() ?? 0) + ((hash << 6) + (hash >> 2)));
            return -1640531527 + ((x.dependencyType?.GetHashCode() ?? 0) + ((hash << 6) + (hash >> 2)));
        }
        /// <summary>
        /// A non-null row sorts after null and equal rows compare as 0; otherwise the result comes
        /// from CompareFields.
        /// </summary>
        public int CompareTo(CsvObjectDependency obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    return CompareFields(this, obj);
                }
                return 1;
            }
            else if (obj != null)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Any argument that is neither null nor a CsvObjectDependency throws InvalidCastException
        /// on this cast. A null argument casts to null and gives 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((CsvObjectDependency)obj);
        }
        /// <summary>
        /// Same result as CompareTo(CsvObjectDependency); the comparer argument is not used.
        /// </summary>
        public int CompareTo(object obj, global::System.Collections.IComparer comp)
        {
            CsvObjectDependency obj2 = (CsvObjectDependency)obj;
            if (this != null)
            {
                if (obj2 != null)
                {
                    return CompareFields(this, obj2);
                }
                return 1;
            }
            else if (obj2 != null)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// The comparer argument is not used, so every call hashes the same way as HashFields.
        /// </summary>
        public int GetHashCode(global::System.Collections.IEqualityComparer comp)
        {
            if (this != null)
            {
                return HashFields(this);
            }
            return 0;
        }
        public override sealed int GetHashCode()
        {
            return GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
        }
        /// <summary>
        /// Uses static string.Equals, which compares ordinally and treats two null strings as
        /// equal, so it agrees with HashFields. The comparer argument is not used.
        /// </summary>
        public bool Equals(CsvObjectDependency obj, global::System.Collections.IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (string.Equals(dependencyType, obj.dependencyType))
                    {
                        if (string.Equals(sourceObjectType, obj.sourceObjectType))
                        {
                            if (string.Equals(sourceObjectName, obj.sourceObjectName))
                            {
                                if (string.Equals(targetObjectType, obj.targetObjectType))
                                {
                                    return string.Equals(targetObjectName, obj.targetObjectName);
                                }
                                return false;
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return !(obj != null);
        }
        /// <summary>
        /// A null argument or one of another type gives false; otherwise it defers to the typed
        /// overload.
        /// </summary>
        public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
        {
            CsvObjectDependency csvObjectDependency = this;
            CsvObjectDependency csvObjectDependency2 = obj as CsvObjectDependency;
            if (csvObjectDependency2 != null)
            {
                return csvObjectDependency.Equals(csvObjectDependency2, comp);
            }
            return false;
        }
        /// <summary>
        /// Same field-by-field check as the comparer overload, stopping at the first field that
        /// differs.
        /// </summary>
        public bool Equals(CsvObjectDependency obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (string.Equals(dependencyType, obj.dependencyType))
                    {
                        if (string.Equals(sourceObjectType, obj.sourceObjectType))
                        {
                            if (string.Equals(sourceObjectName, obj.sourceObjectName))
                            {
                                if (string.Equals(targetObjectType, obj.targetObjectType))
                                {
                                    return string.Equals(targetObjectName, obj.targetObjectName);
                                }
                                return false;
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return !(obj != null);
        }

        /// <summary>
        /// Returns false for null or for any other type, so a row never equals a non-row.
        /// </summary>
        public override sealed bool Equals(object obj)
        {
            CsvObjectDependency csvObjectDependency = obj as CsvObjectDependency;
            if (csvObjectDependency != null)
            {
                return Equals(csvObjectDependency);
            }
            return false;
        }
    }

    /// <summary>
    /// Writes one CSV row per object-dependency triple. The triple is turned into a row by the
    /// reporting-level dependency writer, then copied into this namespace's CsvObjectDependency.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public class CsvObjectDependencyDeveloperWriter : CsvDeveloperWriter<CsvObjectDependency>, IObjectDependencyDeveloperWriter
    {
        /// <summary>
        /// CsvHelper writer that receives every row; it is shared with the base writer's header
        /// handling.
        /// </summary>
        internal CsvWriter writer;
        internal WorkspaceSymbolIndex symbols;
        /// <summary>
        /// Reference cell pointing back at this writer. assertHeaderWritten reads the header flag
        /// through it, so the cell must be filled before any write call, or reading its contents
        /// fails.
        /// </summary>
        internal FSharpRef<CsvObjectDependencyDeveloperWriter> self;
        void IObjectDependencyDeveloperWriter.WriteObjectDependency(Vallavan.Basis.Graph.Triple<Vallavan.Index.ObjectGraphNode, Vallavan.Index.ObjectDependencyType> _arg1)
        {
            CsvObjectDependencyDeveloperWriter csvObjectDependencyDeveloperWriter = this;
            // Checks the header first so that no data row can come before the header line.
            assertHeaderWritten();
            // The symbol index names the source and target objects, as for the other dependency
            // writers; the row holds the fields the header names.
            IxdaRio.Reporting.CsvObjectDependency row = new IxdaRio.Reporting.CsvObjectDependencyWriter(null, csvObjectDependencyDeveloperWriter.symbols).ToRow(_arg1);
            // Copies the row field by field into this namespace's record type, so CsvHelper writes
            // the members of that type, with the same five values.
            csvObjectDependencyDeveloperWriter.writer.WriteRecord(new CsvObjectDependency(row.DependencyType, row.SourceObjectType, row.SourceObjectName, row.TargetObjectType, row.TargetObjectName));
            // Ends the CSV line. Without it, the next WriteRecord would add its fields to the same
            // line.
            csvObjectDependencyDeveloperWriter.writer.NextRecord();
        }

        /// <summary>
        /// Returns silently once the header flag is set and otherwise throws a plain Exception.
        /// Each writer class in this file carries its own copy.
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

    /// <summary>
    /// Writes one CSV row per name-resolution result, mapped through NameResolutionData.OfResult
    /// with the symbol index.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public class CsvNameResolutionDeveloperWriter : CsvDeveloperWriter<NameResolutionData>, INameResolutionDeveloperWriter
    {
        internal CsvWriter writer;
        internal WorkspaceSymbolIndex symbols;
        /// <summary>
        /// Same self-reference role as in the dependency writer: the header flag is read through
        /// this cell.
        /// </summary>
        internal FSharpRef<CsvNameResolutionDeveloperWriter> self;
        void INameResolutionDeveloperWriter.WriteNameResolution(NameResolutionResult resolvedName)
        {
            CsvNameResolutionDeveloperWriter csvNameResolutionDeveloperWriter = this;
            assertHeaderWritten();
            // The mapped record is handed to CsvHelper as is; no second row type is used here.
            NameResolutionData record = NameResolutionData.OfResult(resolvedName, csvNameResolutionDeveloperWriter.symbols);
            csvNameResolutionDeveloperWriter.writer.WriteRecord(record);
            csvNameResolutionDeveloperWriter.writer.NextRecord();
        }

        internal void assertHeaderWritten()
        {
            if (self.contents.isHeaderWritten)
            {
                return;
            }
            throw new Exception("Header must be written before subsequent write operations.");
        }
    }

    /// <summary>
    /// Builds a single CSV row across a sequence of calls. WriteTargetObjectStart begins it, the
    /// site calls fill it, and WriteTargetObjectStop writes it. The calls must come in that order,
    /// because the site calls expect a record to exist already.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public class CsvUsageDeveloperWriter : CsvDeveloperWriter<UsageData>, IUsageDeveloperWriter
    {
        internal CsvWriter writer;
        internal FSharpRef<CsvUsageDeveloperWriter> self;
        /// <summary>
        /// Row currently being filled. It is replaced on each WriteTargetObjectStart and written on
        /// WriteTargetObjectStop, so whatever it holds at the stop call is written once per target
        /// object.
        /// </summary>
        internal UsageData record;
        void IUsageDeveloperWriter.WriteTargetObjectStart(QualifiedObjectReference qoref)
        {
            CsvUsageDeveloperWriter csvUsageDeveloperWriter = this;
            assertHeaderWritten();
            // A fresh record per target object keeps values from the previous target out of this
            // row.
            csvUsageDeveloperWriter.record = UsageData.CreateEmptyRecord();
            csvUsageDeveloperWriter.record.SetTargetObject(qoref);
        }
        void IUsageDeveloperWriter.WriteTargetSiteStart(DeclarationReference declRef)
        {
            CsvUsageDeveloperWriter csvUsageDeveloperWriter = this;
            assertHeaderWritten();
            // Stores the target declaration on the current row; it relies on
            // WriteTargetObjectStart having created the record.
            csvUsageDeveloperWriter.record.SetTargetDeclarationReference(declRef);
        }
        void IUsageDeveloperWriter.WriteSourceSite(Link usageLink)
        {
            CsvUsageDeveloperWriter csvUsageDeveloperWriter = this;
            assertHeaderWritten();
            // Stores the source site on the current row. When several source sites arrive for one
            // target, SetSource is applied to the same record each time.
            csvUsageDeveloperWriter.record.SetSource(usageLink);
        }
        /// <summary>
        /// Still checks the header flag but writes nothing, since the row is only complete when the
        /// target object stops.
        /// </summary>
        void IUsageDeveloperWriter.WriteTargetSiteStop()
        {
            CsvUsageDeveloperWriter csvUsageDeveloperWriter = this;
            assertHeaderWritten();
            // do nothing
        }
        void IUsageDeveloperWriter.WriteTargetObjectStop()
        {
            CsvUsageDeveloperWriter csvUsageDeveloperWriter = this;
            assertHeaderWritten();
            // The one place this writer emits data: the row that was built up is written, and
            // NextRecord ends the line.
            csvUsageDeveloperWriter.writer.WriteRecord(csvUsageDeveloperWriter.record);
            csvUsageDeveloperWriter.writer.NextRecord();
        }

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
    public partial class XmlObjectDependencyDeveloperWriter : XmlDeveloperWriter, IObjectDependencyDeveloperWriter
    {
        /// <summary>
        /// XML output and symbol index for the dependency writer; self serves the same header-check
        /// role as in the CSV writers.
        /// </summary>
        internal System.Xml.XmlWriter writer;
        internal WorkspaceSymbolIndex symbols;
        internal FSharpRef<XmlObjectDependencyDeveloperWriter> self;

        /// <summary>
        /// Same header guard as in the CSV writers, reading the flag through self.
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
    public partial class XmlNameResolutionDeveloperWriter : XmlDeveloperWriter, INameResolutionDeveloperWriter
    {
        /// <summary>
        /// XML output and symbol index for the name-resolution writer.
        /// </summary>
        internal System.Xml.XmlWriter writer;
        internal WorkspaceSymbolIndex symbols;
        internal FSharpRef<XmlNameResolutionDeveloperWriter> self;

        /// <summary>
        /// Throws unless the header flag reached through self is set.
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
    public partial class XmlUsageDeveloperWriter : XmlDeveloperWriter, IUsageDeveloperWriter
    {
        /// <summary>
        /// XmlWriter that receives the nested TargetObject, TargetSite and SourceSite elements.
        /// </summary>
        internal System.Xml.XmlWriter writer;
        internal FSharpRef<XmlUsageDeveloperWriter> self;
        /// <summary>
        /// Opens a TargetObject element and leaves it open until WriteTargetObjectStop, so the site
        /// elements written in between nest inside it.
        /// </summary>
        void IUsageDeveloperWriter.WriteTargetObjectStart(QualifiedObjectReference qoref)
        {
            XmlUsageDeveloperWriter @object = this;
            assertHeaderWritten();
            @object.writer.WriteStartElement("TargetObject");
            // The module is always wrapped as ValueSome, so the written reference always carries a
            // module.
            QualifiableObjectReference qor = new QualifiableObjectReference(FSharpValueOption<System.Guid>.NewValueSome(qoref.Module), qoref.Object);
            // An empty prefix means the reference is written without a prefix.
            @object.writeObjRef("", qor);
        }
        void IUsageDeveloperWriter.WriteTargetSiteStart(DeclarationReference declRef)
        {
            XmlUsageDeveloperWriter @object = this;
            assertHeaderWritten();
            // TargetSite stays open so that the SourceSite elements that follow nest under it
            // until WriteTargetSiteStop.
            @object.writer.WriteStartElement("TargetSite");
            @object.dumpDeclRef(declRef);
        }
        void IUsageDeveloperWriter.WriteSourceSite(Link usageLink)
        {
            XmlUsageDeveloperWriter @object = this;
            assertHeaderWritten();
            // SourceSite is opened and closed within this call, so each source site is a complete
            // child of the open TargetSite.
            @object.writer.WriteStartElement("SourceSite");
            @object.dumpLink(usageLink);
            @object.writer.WriteEndElement();
        }
        void IUsageDeveloperWriter.WriteTargetSiteStop()
        {
            XmlUsageDeveloperWriter @object = this;
            assertHeaderWritten();
            // Closes the innermost open element, which is the TargetSite when the calls are
            // balanced.
            @object.writer.WriteEndElement();
        }
        void IUsageDeveloperWriter.WriteTargetObjectStop()
        {
            XmlUsageDeveloperWriter @object = this;
            assertHeaderWritten();
            // Closes TargetObject. Start and stop calls must pair up, or this end call would close
            // the wrong element.
            @object.writer.WriteEndElement();
        }


        internal void assertHeaderWritten()
        {
            if (self.contents.isHeaderWritten)
            {
                return;
            }
            throw new Exception("Header must be written before subsequent write operations.");
        }
        /// <summary>
        /// Writes the attribute prefix + "Id"; for example, prefix "Target" gives a "TargetId"
        /// attribute and an empty prefix gives "Id".
        /// </summary>
        internal void writeName(string prefix, string name) =>
            writer.WriteAttributeString(prefix + "Id", name);

    }
}

/*
 * Defines a value type whose only state is an integer tag, naming 32 kinds as F# union cases that
 * carry no data. Static case getters build a value with a fixed tag from 0 to 31, and Tag and the
 * IsX properties read it back. Equality, hashing and ordering all rest on the tag alone, so two
 * values of the same case can't be told apart. IsTerminal and IsObjectType sort tags into two
 * disjoint groups by hard-coded numbers, so those switches depend on the order in which the cases
 * are declared.
 */
namespace Vallavan.Basis.Xliff {
    /// <summary>
    /// F# treats the type as a struct union with RequireQualifiedAccess, so F# code must write
    /// XliffNodeKind.Table rather than bare Table. The equality and comparison interfaces listed on
    /// the declaration are all implemented below on the tag alone, which lets a value serve as a
    /// dictionary key or a sort key.
    /// </summary>
    [System.Serializable]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 1, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    [Microsoft.FSharp.Core.StructAttribute]
    [Microsoft.FSharp.Core.RequireQualifiedAccessAttribute]
    [System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
    [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
    public struct XliffNodeKind : System.IEquatable<XliffNodeKind>, System.Collections.IStructuralEquatable, System.IComparable<XliffNodeKind>, System.IComparable, System.Collections.IStructuralComparable {
        /// <summary>
        /// _tag is the whole state of a value. The case getters store 0 to 31 in it. A
        /// default(XliffNodeKind), or a zero-filled array slot, holds 0, and every member then
        /// reads that as the Action case.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal int _tag;
        /// <summary>
        /// Action has tag 0 and is in neither the IsTerminal nor the IsObjectType group. Each read
        /// builds a fresh value, but values compare by tag only, so two reads are Equals and hash
        /// alike.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static XliffNodeKind Action {
            // The case index in CompilationMapping is the one F# reflection reads. Here it is 0,
            // the same number passed as the tag below.
            [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
            get {
                return new XliffNodeKind(0, false);
            }
        }

        /// <summary>
        /// The check is on Tag, so it is also true for default(XliffNodeKind), whose tag is 0
        /// without any getter having run.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsAction {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            get { return Tag == 0; }
        }

        /// <summary>
        /// Change has tag 1 and is in neither group. The (byte) cast only picks the (int, byte)
        /// overload, and the value still depends only on the 1.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static XliffNodeKind Change {
            [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
            get {
                return new XliffNodeKind(1, (byte)0);
            }
        }

        /// <summary>
        /// Like every IsX property, this compares Tag with the number its own getter passes. If a
        /// case is renumbered, the getter and its IsX property must change together.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsChange {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            get { return Tag == 1; }
        }

        /// <summary>
        /// Codeunit has tag 2, so IsObjectType is true for it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static XliffNodeKind Codeunit {
            [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
            get {
                return new XliffNodeKind(2, (sbyte)0);
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsCodeunit {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            get { return Tag == 2; }
        }

        /// <summary>
        /// Control has tag 3 and is neither terminal nor an object type. The char argument selects
        /// the (int, char) overload.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static XliffNodeKind Control {
            [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 3)]
            get {
                return new XliffNodeKind(3, '\0');
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsControl {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            get { return Tag == 3; }
        }

        /// <summary>
        /// Enum has tag 4, so IsObjectType holds.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static XliffNodeKind Enum {
            [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 4)]
            get {
                return new XliffNodeKind(4, (short)0);
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsEnum {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            get { return Tag == 4; }
        }

        /// <summary>
        /// EnumExtension has tag 5, so it counts as an object type. The bare literal 0 is an int,
        /// so this call binds to the (int, int) overload.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static XliffNodeKind EnumExtension {
            [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 5)]
            get {
                return new XliffNodeKind(5, 0);
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsEnumExtension {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            get { return Tag == 5; }
        }

        /// <summary>
        /// EnumValue has tag 6 and is in neither group, unlike Enum and EnumExtension just before
        /// it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static XliffNodeKind EnumValue {
            [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 6)]
            get {
                return new XliffNodeKind(6, (ushort)0);
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsEnumValue {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            get { return Tag == 6; }
        }

        /// <summary>
        /// Field has tag 7 and is in neither group. It is the first case that goes through the
        /// overloads taking one uint after the tag.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static XliffNodeKind Field {
            [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 7)]
            get {
                return new XliffNodeKind(7, 0u, false);
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsField {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            get { return Tag == 7; }
        }

        /// <summary>
        /// FieldGroup has tag 8 and is in neither group.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static XliffNodeKind FieldGroup {
            [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 8)]
            get {
                return new XliffNodeKind(8, 0u, (byte)0);
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsFieldGroup {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            get { return Tag == 8; }
        }

        /// <summary>
        /// Method has tag 9 and is in neither group.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static XliffNodeKind Method {
            [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 9)]
            get {
                return new XliffNodeKind(9, 0u, (sbyte)0);
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsMethod {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            get { return Tag == 9; }
        }

        /// <summary>
        /// NamedType has tag 10. It is the first of the three cases for which IsTerminal returns
        /// true.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static XliffNodeKind NamedType {
            [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 10)]
            get {
                return new XliffNodeKind(10, 0u, '\0');
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsNamedType {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            get { return Tag == 10; }
        }

        /// <summary>
        /// Page has tag 11, so it counts as an object type.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static XliffNodeKind Page {
            [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 11)]
            get {
                return new XliffNodeKind(11, 0u, (short)0);
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsPage {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            get { return Tag == 11; }
        }

        /// <summary>
        /// PageCustomization has tag 12 and is an object type. The trailing bare 0 is an int,
        /// selecting the (int, uint, int) overload.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static XliffNodeKind PageCustomization {
            [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 12)]
            get {
                return new XliffNodeKind(12, 0u, 0);
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsPageCustomization {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            get { return Tag == 12; }
        }

        /// <summary>
        /// PageExtension has tag 13 and is an object type.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static XliffNodeKind PageExtension {
            [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 13)]
            get {
                return new XliffNodeKind(13, 0u, (ushort)0);
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsPageExtension {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            get { return Tag == 13; }
        }

        /// <summary>
        /// PermissionSet has tag 14 and is an object type. It is the first case using the overloads
        /// with two uints after the tag.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static XliffNodeKind PermissionSet {
            [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 14)]
            get {
                return new XliffNodeKind(14, 0u, 0u, false);
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsPermissionSet {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            get { return Tag == 14; }
        }

        /// <summary>
        /// Profile has tag 15 and is an object type.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static XliffNodeKind Profile {
            [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 15)]
            get {
                return new XliffNodeKind(15, 0u, 0u, (byte)0);
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsProfile {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            get { return Tag == 15; }
        }

        /// <summary>
        /// Property has tag 16, the second of the three terminal cases.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static XliffNodeKind Property {
            [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 16)]
            get {
                return new XliffNodeKind(16, 0u, 0u, (sbyte)0);
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsProperty {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            get { return Tag == 16; }
        }

        /// <summary>
        /// Query has tag 17 and is an object type.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static XliffNodeKind Query {
            [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 17)]
            get {
                return new XliffNodeKind(17, 0u, 0u, '\0');
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsQuery {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            get { return Tag == 17; }
        }

        /// <summary>
        /// QueryColumn has tag 18 and is in neither group.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static XliffNodeKind QueryColumn {
            [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 18)]
            get {
                return new XliffNodeKind(18, 0u, 0u, (short)0);
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsQueryColumn {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            get { return Tag == 18; }
        }

        /// <summary>
        /// QueryFilter has tag 19 and is in neither group. The final int literal selects the (int,
        /// uint, uint, int) overload.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static XliffNodeKind QueryFilter {
            [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 19)]
            get {
                return new XliffNodeKind(19, 0u, 0u, 0);
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsQueryFilter {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            get { return Tag == 19; }
        }

        /// <summary>
        /// Report has tag 20 and is an object type.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static XliffNodeKind Report {
            [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 20)]
            get {
                return new XliffNodeKind(20, 0u, 0u, (ushort)0);
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsReport {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            get { return Tag == 20; }
        }

        /// <summary>
        /// ReportColumn has tag 21 and is in neither group. It is the first case using three uints
        /// after the tag.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static XliffNodeKind ReportColumn {
            [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 21)]
            get {
                return new XliffNodeKind(21, 0u, 0u, 0u, false);
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsReportColumn {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            get { return Tag == 21; }
        }

        /// <summary>
        /// ReportDataItem has tag 22 and is in neither group.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static XliffNodeKind ReportDataItem {
            [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 22)]
            get {
                return new XliffNodeKind(22, 0u, 0u, 0u, (byte)0);
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsReportDataItem {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            get { return Tag == 22; }
        }

        /// <summary>
        /// ReportExtension has tag 23 and is an object type.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static XliffNodeKind ReportExtension {
            [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 23)]
            get {
                return new XliffNodeKind(23, 0u, 0u, 0u, (sbyte)0);
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsReportExtension {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            get { return Tag == 23; }
        }

        /// <summary>
        /// ReportLabel has tag 24, the last of the three cases for which IsTerminal is true.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static XliffNodeKind ReportLabel {
            [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 24)]
            get {
                return new XliffNodeKind(24, 0u, 0u, 0u, '\0');
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsReportLabel {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            get { return Tag == 24; }
        }

        /// <summary>
        /// ReportLayout has tag 25 and is in neither group.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static XliffNodeKind ReportLayout {
            [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 25)]
            get {
                return new XliffNodeKind(25, 0u, 0u, 0u, (short)0);
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsReportLayout {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            get { return Tag == 25; }
        }

        /// <summary>
        /// RequestPage has tag 26 and is in neither group.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static XliffNodeKind RequestPage {
            [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 26)]
            get {
                return new XliffNodeKind(26, 0u, 0u, 0u, 0);
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsRequestPage {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            get { return Tag == 26; }
        }

        /// <summary>
        /// Table has tag 27 and is an object type. As an example of ordering, Table sorts after
        /// every case from Action through RequestPage.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static XliffNodeKind Table {
            [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 27)]
            get {
                return new XliffNodeKind(27, 0u, 0u, 0u, (ushort)0);
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsTable {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            get { return Tag == 27; }
        }

        /// <summary>
        /// TableExtension has tag 28 and is an object type. It is the first case using four uints
        /// after the tag.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static XliffNodeKind TableExtension {
            [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 28)]
            get {
                return new XliffNodeKind(28, 0u, 0u, 0u, 0u, false);
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsTableExtension {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            get { return Tag == 28; }
        }

        /// <summary>
        /// View has tag 29 and is in neither group.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static XliffNodeKind View {
            [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 29)]
            get {
                return new XliffNodeKind(29, 0u, 0u, 0u, 0u, (byte)0);
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsView {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            get { return Tag == 29; }
        }

        /// <summary>
        /// XmlPort has tag 30 and is an object type.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static XliffNodeKind XmlPort {
            [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 30)]
            get {
                return new XliffNodeKind(30, 0u, 0u, 0u, 0u, (sbyte)0);
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsXmlPort {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            get { return Tag == 30; }
        }

        /// <summary>
        /// XmlPortNode has tag 31, the highest tag, so it sorts last. It is in neither group.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static XliffNodeKind XmlPortNode {
            [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 31)]
            get {
                return new XliffNodeKind(31, 0u, 0u, 0u, 0u, '\0');
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsXmlPortNode {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            get { return Tag == 31; }
        }

        /// <summary>
        /// These are thirty-two internal overloads, each called by exactly one case getter above.
        /// They differ only in the parameter types after _tag, and each stores just _tag, so the
        /// value built depends on the first argument alone. For example, Table calls the (int,
        /// uint, uint, uint, ushort) overload with 27 and gets a value whose Tag is 27.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal XliffNodeKind(int _tag, bool pad1) {
            this._tag = _tag;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal XliffNodeKind(int _tag, byte pad1) {
            this._tag = _tag;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal XliffNodeKind(int _tag, sbyte pad1) {
            this._tag = _tag;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal XliffNodeKind(int _tag, char pad1) {
            this._tag = _tag;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal XliffNodeKind(int _tag, short pad1) {
            this._tag = _tag;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal XliffNodeKind(int _tag, int pad1) {
            this._tag = _tag;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal XliffNodeKind(int _tag, ushort pad1) {
            this._tag = _tag;
        }

        /// <summary>
        /// The overloads from here to the next group take one uint after the tag and serve Field
        /// through PageExtension, tags 7 to 13.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal XliffNodeKind(int _tag, uint pad1, bool pad2) {
            this._tag = _tag;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal XliffNodeKind(int _tag, uint pad1, byte pad2) {
            this._tag = _tag;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal XliffNodeKind(int _tag, uint pad1, sbyte pad2) {
            this._tag = _tag;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal XliffNodeKind(int _tag, uint pad1, char pad2) {
            this._tag = _tag;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal XliffNodeKind(int _tag, uint pad1, short pad2) {
            this._tag = _tag;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal XliffNodeKind(int _tag, uint pad1, int pad2) {
            this._tag = _tag;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal XliffNodeKind(int _tag, uint pad1, ushort pad2) {
            this._tag = _tag;
        }

        /// <summary>
        /// This group takes two uints after the tag and serves PermissionSet through Report, tags
        /// 14 to 20.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal XliffNodeKind(int _tag, uint pad1, uint pad2, bool pad3) {
            this._tag = _tag;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal XliffNodeKind(int _tag, uint pad1, uint pad2, byte pad3) {
            this._tag = _tag;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal XliffNodeKind(int _tag, uint pad1, uint pad2, sbyte pad3) {
            this._tag = _tag;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal XliffNodeKind(int _tag, uint pad1, uint pad2, char pad3) {
            this._tag = _tag;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal XliffNodeKind(int _tag, uint pad1, uint pad2, short pad3) {
            this._tag = _tag;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal XliffNodeKind(int _tag, uint pad1, uint pad2, int pad3) {
            this._tag = _tag;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal XliffNodeKind(int _tag, uint pad1, uint pad2, ushort pad3) {
            this._tag = _tag;
        }

        /// <summary>
        /// This group takes three uints after the tag and serves ReportColumn through Table, tags
        /// 21 to 27.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal XliffNodeKind(int _tag, uint pad1, uint pad2, uint pad3, bool pad4) {
            this._tag = _tag;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal XliffNodeKind(int _tag, uint pad1, uint pad2, uint pad3, byte pad4) {
            this._tag = _tag;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal XliffNodeKind(int _tag, uint pad1, uint pad2, uint pad3, sbyte pad4) {
            this._tag = _tag;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal XliffNodeKind(int _tag, uint pad1, uint pad2, uint pad3, char pad4) {
            this._tag = _tag;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal XliffNodeKind(int _tag, uint pad1, uint pad2, uint pad3, short pad4) {
            this._tag = _tag;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal XliffNodeKind(int _tag, uint pad1, uint pad2, uint pad3, int pad4) {
            this._tag = _tag;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal XliffNodeKind(int _tag, uint pad1, uint pad2, uint pad3, ushort pad4) {
            this._tag = _tag;
        }

        /// <summary>
        /// The last four overloads take four uints after the tag and serve TableExtension through
        /// XmlPortNode, tags 28 to 31.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal XliffNodeKind(int _tag, uint pad1, uint pad2, uint pad3, uint pad4, bool pad5) {
            this._tag = _tag;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal XliffNodeKind(int _tag, uint pad1, uint pad2, uint pad3, uint pad4, byte pad5) {
            this._tag = _tag;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal XliffNodeKind(int _tag, uint pad1, uint pad2, uint pad3, uint pad4, sbyte pad5) {
            this._tag = _tag;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal XliffNodeKind(int _tag, uint pad1, uint pad2, uint pad3, uint pad4, char pad5) {
            this._tag = _tag;
        }
        /// <summary>
        /// Tag is the public read of _tag. The IsX properties, IsTerminal and IsObjectType all
        /// compare or switch on it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public int Tag {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            get {
                return _tag;
            }
        }

        /// <summary>
        /// The DebuggerDisplay attribute on the struct calls this with the nq specifier, so the
        /// debugger shows this F# printf rendering of the value without surrounding quotes.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal object __DebugDisplay() {
            return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<XliffNodeKind, string>>((Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<XliffNodeKind, string>, Microsoft.FSharp.Core.Unit, string, string>)new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<XliffNodeKind, string>, Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// Formats the value through F# printf %A structured formatting, which renders a case with
        /// no fields by its case name, such as Table.
        /// </summary>
        public override string ToString() {
            return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<XliffNodeKind, string>>((Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<XliffNodeKind, string>, Microsoft.FSharp.Core.Unit, string, string>)new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<XliffNodeKind, string>, Microsoft.FSharp.Core.Unit, string, string, XliffNodeKind>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders by tag, which is the declaration order of the cases. Action (0) against Table
        /// (27) gives 0 - 27 = -27, and Table against Action gives 27. Tags from the getters lie in
        /// 0 to 31, so the subtraction stays well inside int range.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CompareTo(XliffNodeKind obj) {
            int _this_tag = _tag;
            int _that_tag = obj._tag;
            if (_this_tag == _that_tag)
                return 0;
            else
                return _this_tag - _that_tag;
        }

        /// <summary>
        /// Unboxes obj before comparing. A null obj throws NullReferenceException and a boxed value
        /// of another type throws InvalidCastException; neither returns a sort order.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CompareTo(object obj) {
            return CompareTo((XliffNodeKind)obj);
        }

        /// <summary>
        /// Structural comparison takes the same steps as CompareTo(XliffNodeKind), with ordering
        /// resting on the tag alone. It unboxes obj the same way, so null or a foreign type throws
        /// as in CompareTo(object).
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CompareTo(object obj, System.Collections.IComparer comp) {
            XliffNodeKind _that = (XliffNodeKind)obj;
            int _this_tag = _tag;
            int _that_tag = _that._tag;
            if (_this_tag == _that_tag)
                return 0;
            else
                return _this_tag - _that_tag;
        }

        /// <summary>
        /// The hash is the tag itself, so Table hashes to 27 and the 32 getter cases get 32
        /// distinct hashes. This matches Equals, which also compares tags only, so equal values
        /// always hash alike.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int GetHashCode(System.Collections.IEqualityComparer comp) {
            return _tag;
        }

        /// <summary>
        /// Passes F#'s generic equality comparer to the overload above, whose result is the tag.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode() {
            return GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Returns false for null or any object that isn't a boxed XliffNodeKind, since the is test
        /// fails. Otherwise it compares tags exactly as Equals(XliffNodeKind) does.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool Equals(object obj, System.Collections.IEqualityComparer comp) {
            if (obj is XliffNodeKind) {
                XliffNodeKind _that = (XliffNodeKind)obj;
                int _this_tag = _tag;
                int _that_tag = _that._tag;
                return (_this_tag == _that_tag);
            }
            else
                return false;
        }

        /// <summary>
        /// True only for tags 10, 16 and 24, which the getters give to NamedType, Property and
        /// ReportLabel. The switch uses raw tag numbers. Inserting, removing or reordering a case
        /// shifts later tags and changes which kinds count as terminal unless these numbers are
        /// updated with it.
        /// </summary>
        public bool IsTerminal {
            get {
                switch (Tag) {
                    case 10:
                    case 16:
                    case 24:
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// True for fourteen tags: Codeunit 2, Enum 4, EnumExtension 5, Page 11, PageCustomization
        /// 12, PageExtension 13, PermissionSet 14, Profile 15, Query 17, Report 20, ReportExtension
        /// 23, Table 27, TableExtension 28 and XmlPort 30. No tag is in both this set and
        /// IsTerminal's. The other fifteen, such as Field 7 or View 29, are in neither. Like
        /// IsTerminal, it relies on raw tag numbers that move if the case order changes.
        /// </summary>
        public bool IsObjectType {
            get {
                switch (Tag) {
                    case 2:
                    case 4:
                    case 5:
                    case 11:
                    case 12:
                    case 13:
                    case 14:
                    case 15:
                    case 17:
                    case 20:
                    case 23:
                    case 27:
                    case 28:
                    case 30:
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Typed equality for IEquatable, with no boxing. Two values are equal exactly when their
        /// tags match: Table.Equals(Table) is true, while Table.Equals(TableExtension) compares 27
        /// with 28 and is false.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool Equals(XliffNodeKind obj) {
            int _this_tag = _tag;
            int _that_tag = obj._tag;
            return (_this_tag == _that_tag);
        }

        /// <summary>
        /// Delegates to the typed overload after the is test, so null and other types give false.
        /// That keeps it consistent with GetHashCode, which also depends only on the tag.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override bool Equals(object obj) {
            if (obj is XliffNodeKind) {
                return Equals((XliffNodeKind)obj);
            }
            else
                return false;
        }
    }
}

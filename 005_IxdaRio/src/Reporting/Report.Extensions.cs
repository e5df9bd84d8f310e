/*
 * Models a closed set of five report output formats as tagged values. Each format is a shared
 * static instance built from an integer tag from 0 to 4, and every property, comparison and
 * equality check reads only that tag. Name, Extension and ToString map the tag through switches
 * whose fallback branch serves tag 0, so an unlisted tag also reads as the text format. Ordering
 * follows tag order: Txt < Csv < Xlsx < Xml < Sql.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace IxdaRio.Reporting
{
    [Serializable]
    public sealed class ReportOutputKind : IEquatable<ReportOutputKind>, IStructuralEquatable, IComparable<ReportOutputKind>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Equality, hashing and ordering compare only this value, so two instances built with the
        /// same tag are interchangeable.
        /// </summary>
        internal readonly int _tag;

        /// <summary>
        /// These tags fix both the order used by CompareTo and the values that the Is-properties
        /// and switches test, so renumbering one changes all of them.
        /// </summary>
        internal static readonly ReportOutputKind _txt = new ReportOutputKind(0);
        internal static readonly ReportOutputKind _csv = new ReportOutputKind(1);
        internal static readonly ReportOutputKind _xlsx = new ReportOutputKind(2);
        internal static readonly ReportOutputKind _xml = new ReportOutputKind(3);
        internal static readonly ReportOutputKind _sql = new ReportOutputKind(4);

        internal ReportOutputKind(int tag)
        {
            _tag = tag;
        }

        public static ReportOutputKind Txt => _txt;
        public bool IsTxt => Tag == 0;

        public static ReportOutputKind Csv => _csv;
        public bool IsCsv => Tag == 1;

        public static ReportOutputKind Xlsx => _xlsx;
        public bool IsXlsx => Tag == 2;

        public static ReportOutputKind Xml => _xml;
        public bool IsXml => Tag == 3;

        public static ReportOutputKind Sql => _sql;
        public bool IsSql => Tag == 4;

        public int Tag => _tag;

        public string Name => Tag switch
        {
            1 => "CSV",
            2 => "XLSX",
            3 => "XML",
            4 => "SQL",
            _ => "TXT"
        };

        public string Extension => Tag switch
        {
            1 => ".csv",
            2 => ".xlsx",
            3 => ".xml",
            4 => ".sql",
            _ => ".txt"
        };

        /// <summary>
        /// Only the SQL kind is not file based: tag 4 gives false and any other tag gives true.
        /// </summary>
        public bool IsFileBased => Tag != 4;

        public override string ToString()
        {
            return Tag switch
            {
                1 => "Csv",
                2 => "Xlsx",
                3 => "Xml",
                4 => "Sql",
                _ => "Txt"
            };
        }

        /// <summary>
        /// Returns the tag difference, e.g. Csv (1) against Xml (3) gives -2. A null argument
        /// returns 1, so null sorts below any instance.
        /// </summary>
        public int CompareTo(ReportOutputKind obj)
        {
            if (obj != null)
            {
                int objTag = _tag;
                int otherTag = obj._tag;
                if (objTag == otherTag)
                {
                    return 0;
                }
                return objTag - otherTag;
            }
            return 1;
        }

        public int CompareTo(object obj)
        {
            // The cast throws InvalidCastException for a non-null object of another type, while
            // null reaches the typed overload and yields 1.
            return CompareTo((ReportOutputKind)obj);
        }

        /// <summary>
        /// Ignores the comparer and orders by tag, the same way as the typed CompareTo.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            ReportOutputKind other = (ReportOutputKind)obj;
            if (other != null)
            {
                int objTag = _tag;
                int otherTag = other._tag;
                if (objTag == otherTag)
                {
                    return 0;
                }
                return objTag - otherTag;
            }
            return 1;
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            // The tag itself is the hash, so equal kinds hash equally and the comparer is never
            // consulted.
            return _tag;
        }

        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(ReportOutputKind obj, IEqualityComparer comp)
        {
            if (obj != null)
            {
                return _tag == obj._tag;
            }
            return false;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (obj is ReportOutputKind other)
            {
                return Equals(other, comp);
            }
            return false;
        }

        public bool Equals(ReportOutputKind obj)
        {
            if (obj != null)
            {
                return _tag == obj._tag;
            }
            return false;
        }

        public override bool Equals(object obj)
        {
            if (obj is ReportOutputKind other)
            {
                return Equals(other);
            }
            return false;
        }
    }
}

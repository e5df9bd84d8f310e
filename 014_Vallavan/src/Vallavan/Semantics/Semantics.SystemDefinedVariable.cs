/*
 * Two closed sets of values are modelled as sealed classes, each carrying an integer tag.
 * SystemDefinedVariable covers seven built-in variable names, and FeatureApplicability covers
 * three states a language feature can have. Each class holds one shared instance per value in
 * static fields and exposes those instances through static properties. Tag tests, text conversion,
 * equality, hashing and ordering all read only the tag. So any two instances with the same tag
 * behave as the same value, whether or not they are the same object.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Semantics
{
    [Serializable]
    public sealed class SystemDefinedVariable :
        IEquatable<SystemDefinedVariable>,
        IStructuralEquatable,
        IComparable<SystemDefinedVariable>,
        IComparable,
        IStructuralComparable
    {
        /// <summary>
        /// Selects the variable: 0 Rec, 1 xRec, 2 CurrPage, 3 CurrReport, 4 RequestOptionsPage, 5
        /// CurrXMLport, 6 CurrQuery, as fixed by the static fields below.
        /// </summary>
        private readonly int _tag;

        private static readonly SystemDefinedVariable _rec = new SystemDefinedVariable(0);
        private static readonly SystemDefinedVariable _xRec = new SystemDefinedVariable(1);
        private static readonly SystemDefinedVariable _currPage = new SystemDefinedVariable(2);
        private static readonly SystemDefinedVariable _currReport = new SystemDefinedVariable(3);
        private static readonly SystemDefinedVariable _requestOptionsPage = new SystemDefinedVariable(4);
        private static readonly SystemDefinedVariable _currXMLport = new SystemDefinedVariable(5);
        private static readonly SystemDefinedVariable _currQuery = new SystemDefinedVariable(6);

        /// <summary>
        /// The tag is stored without a range check. A tag outside 0 to 6 reaches the default
        /// branches of Name and ToString and prints as "Rec", yet it still compares unequal to Rec.
        /// </summary>
        internal SystemDefinedVariable(int tag)
        {
            _tag = tag;
        }

        /// Represents Rec
        public static SystemDefinedVariable Rec => _rec;
        /// Represents xRec
        public static SystemDefinedVariable XRec => _xRec;
        /// Represents CurrPage
        public static SystemDefinedVariable CurrPage => _currPage;
        /// Represents CurrReport
        public static SystemDefinedVariable CurrReport => _currReport;
        /// Represents RequestOptionsPage
        public static SystemDefinedVariable RequestOptionsPage => _requestOptionsPage;
        /// Represents CurrXMLport
        public static SystemDefinedVariable CurrXMLport => _currXMLport;
        /// Represents CurrQuery
        public static SystemDefinedVariable CurrQuery => _currQuery;

        public int Tag => _tag;

        public bool IsRec => Tag == 0;

        public bool IsXRec => Tag == 1;

        public bool IsCurrPage => Tag == 2;

        public bool IsCurrReport => Tag == 3;

        public bool IsRequestOptionsPage => Tag == 4;

        public bool IsCurrXMLport => Tag == 5;

        public bool IsCurrQuery => Tag == 6;

        /// <summary>
        /// Gives the spelling used in source text, with a lower-case x in "xRec". This differs from
        /// ToString, which yields "XRec".
        /// </summary>
        public string Name
        {
            get
            {
                switch (Tag)
                {
                    case 1: return "xRec";
                    case 2: return "CurrPage";
                    case 3: return "CurrReport";
                    case 4: return "RequestOptionsPage";
                    case 5: return "CurrXMLport";
                    case 6: return "CurrQuery";
                    default: return "Rec";
                }
            }
        }

        /// <summary>
        /// Each known name is tested in turn, ignoring case, and the shared static instance is
        /// returned on a match. For example, "XREC" and "xrec" both yield XRec, and "Recs" matches
        /// nothing and gives ValueNone. A null name equals none of the literals, so it also gives
        /// ValueNone.
        /// </summary>
        public static FSharpValueOption<SystemDefinedVariable> TryParse(string name)
        {
            if (string.Equals("Rec", name, StringComparison.OrdinalIgnoreCase))
                return FSharpValueOption<SystemDefinedVariable>.NewValueSome(Rec);
            if (string.Equals("xRec", name, StringComparison.OrdinalIgnoreCase))
                return FSharpValueOption<SystemDefinedVariable>.NewValueSome(XRec);
            if (string.Equals("CurrPage", name, StringComparison.OrdinalIgnoreCase))
                return FSharpValueOption<SystemDefinedVariable>.NewValueSome(CurrPage);
            if (string.Equals("CurrReport", name, StringComparison.OrdinalIgnoreCase))
                return FSharpValueOption<SystemDefinedVariable>.NewValueSome(CurrReport);
            if (string.Equals("RequestOptionsPage", name, StringComparison.OrdinalIgnoreCase))
                return FSharpValueOption<SystemDefinedVariable>.NewValueSome(RequestOptionsPage);
            if (string.Equals("CurrXMLport", name, StringComparison.OrdinalIgnoreCase))
                return FSharpValueOption<SystemDefinedVariable>.NewValueSome(CurrXMLport);
            if (string.Equals("CurrQuery", name, StringComparison.OrdinalIgnoreCase))
                return FSharpValueOption<SystemDefinedVariable>.NewValueSome(CurrQuery);
            return FSharpValueOption<SystemDefinedVariable>.ValueNone;
        }

        /// <summary>
        /// Yields the property name ("XRec"), not the source spelling that Name returns. Only tag 1
        /// differs between the two.
        /// </summary>
        public override string ToString()
        {
            switch (Tag)
            {
                case 1: return "XRec";
                case 2: return "CurrPage";
                case 3: return "CurrReport";
                case 4: return "RequestOptionsPage";
                case 5: return "CurrXMLport";
                case 6: return "CurrQuery";
                default: return "Rec";
            }
        }

        /// <summary>
        /// Ordering follows the tag, that is, declaration order, and any instance sorts after null.
        /// For example, CurrPage.CompareTo(Rec) returns 2 - 0 = 2. Tags are small, so the
        /// subtraction cannot overflow.
        /// </summary>
        public int CompareTo(SystemDefinedVariable obj)
        {
            if (obj == null)
                return 1;
            return _tag == obj._tag ? 0 : _tag - obj._tag;
        }

        /// <summary>
        /// The cast throws InvalidCastException for an object of another type. A null argument
        /// casts to null and returns 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((SystemDefinedVariable)obj);
        }

        /// <summary>
        /// The supplied comparer is ignored; ordering is by tag only.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            return CompareTo((SystemDefinedVariable)obj);
        }

        /// <summary>
        /// The hash is the tag itself, which agrees with Equals because both use only the tag. The
        /// comparer is not consulted.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            return _tag;
        }

        /// <summary>
        /// Routes through the structural overload, whose comparer argument is unused.
        /// </summary>
        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(SystemDefinedVariable obj, IEqualityComparer comp)
        {
            return Equals(obj);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            // Null or any other type yields false rather than throwing.
            return obj is SystemDefinedVariable other && Equals(other, comp);
        }

        /// <summary>
        /// Instances are equal exactly when their tags match; reference identity does not matter.
        /// </summary>
        public bool Equals(SystemDefinedVariable obj)
        {
            if (obj == null)
                return false;
            return _tag == obj._tag;
        }

        public override bool Equals(object obj)
        {
            return obj is SystemDefinedVariable other && Equals(other);
        }
    }

    /// <summary>
    /// Three states with tags 0 Applicable, 1 NotApplicable and 2 NotSupported. They follow the
    /// same tag-based equality, hashing and ordering scheme as SystemDefinedVariable.
    /// </summary>
    [Serializable]
    public sealed class FeatureApplicability :
        IEquatable<FeatureApplicability>,
        IStructuralEquatable,
        IComparable<FeatureApplicability>,
        IComparable,
        IStructuralComparable
    {
        private readonly int _tag;

        private static readonly FeatureApplicability _applicable = new FeatureApplicability(0);
        private static readonly FeatureApplicability _notApplicable = new FeatureApplicability(1);
        private static readonly FeatureApplicability _notSupported = new FeatureApplicability(2);

        internal FeatureApplicability(int tag)
        {
            _tag = tag;
        }

        /// Represents a Language Feature which is Applicable within a given version
        public static FeatureApplicability Applicable => _applicable;
        /// Represents a Language Feature which isn't Applicable within a given version
        public static FeatureApplicability NotApplicable => _notApplicable;
        /// Represents a Language Feature which is no longer supported within a given version
        public static FeatureApplicability NotSupported => _notSupported;

        public int Tag => _tag;

        /// <summary>
        /// True only for Applicable. Both NotApplicable and NotSupported report false, so callers
        /// that need to tell those two apart must use the Is properties. A tag outside 0 to 2 falls
        /// to the default branch and counts as enabled.
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                switch (Tag)
                {
                    case 1: return false;
                    case 2: return false;
                    default: return true;
                }
            }
        }

        public bool IsApplicable => Tag == 0;

        public bool IsNotApplicable => Tag == 1;

        public bool IsNotSupported => Tag == 2;

        /// <summary>
        /// An unknown tag prints as "Applicable", matching the default branch of IsEnabled.
        /// </summary>
        public override string ToString()
        {
            switch (Tag)
            {
                case 1: return "NotApplicable";
                case 2: return "NotSupported";
                default: return "Applicable";
            }
        }

        /// <summary>
        /// The order is Applicable &lt; NotApplicable &lt; NotSupported. For example,
        /// NotSupported.CompareTo(Applicable) returns 2 - 0 = 2, and any instance compares greater
        /// than null.
        /// </summary>
        public int CompareTo(FeatureApplicability obj)
        {
            if (obj == null)
                return 1;
            return _tag == obj._tag ? 0 : _tag - obj._tag;
        }

        /// <summary>
        /// A non-FeatureApplicability argument throws InvalidCastException from the cast.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((FeatureApplicability)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            return CompareTo((FeatureApplicability)obj);
        }

        /// <summary>
        /// The tag serves directly as the hash, consistent with tag-only equality.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            return _tag;
        }

        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(FeatureApplicability obj, IEqualityComparer comp)
        {
            return Equals(obj);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            // A null argument or an object of another type yields false.
            return obj is FeatureApplicability other && Equals(other, comp);
        }

        /// <summary>
        /// Only the tags are compared, so a separately constructed instance equals the shared one
        /// with the same tag.
        /// </summary>
        public bool Equals(FeatureApplicability obj)
        {
            if (obj == null)
                return false;
            return _tag == obj._tag;
        }

        public override bool Equals(object obj)
        {
            return obj is FeatureApplicability other && Equals(other);
        }
    }
}

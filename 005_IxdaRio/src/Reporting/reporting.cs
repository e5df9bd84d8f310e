/*
 * Defines two serializable report records. PrismReportHeader gives a timestamp, a workspace path
 * and a profile string value semantics in the same pattern as ModuleDescriptor: ordering and
 * equality walk Timestamp, WorkspacePath and ApplicationProfile in that order, and the structural
 * overloads pass only the timestamp through the caller's comparer. NameResolutionResult pairs an
 * int symbol and an Identifier with a DeclarationReference and offers only a readable ToString, so
 * instances compare by reference.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Vallavan.Syntax;
using static Vallavan.Semantics.SemanticAnalysis;
namespace IxdaRio.Reporting
{
    [Serializable]
    public sealed class PrismReportHeader : IEquatable<PrismReportHeader>, IStructuralEquatable, IComparable<PrismReportHeader>, IComparable, IStructuralComparable
    {
        internal DateTimeOffset TimestampValue;
        internal string WorkspacePathValue;
        internal string ApplicationProfileValue;
        public DateTimeOffset Timestamp => TimestampValue;
        public string WorkspacePath => WorkspacePathValue;
        public string ApplicationProfile => ApplicationProfileValue;
        public PrismReportHeader(DateTimeOffset timestamp, string workspacePath, string applicationProfile)
        {
            TimestampValue = timestamp;
            WorkspacePathValue = workspacePath;
            ApplicationProfileValue = applicationProfile;
        }

        private static string Quote(string value) => value == null ? "null" : "\"" + value + "\"";

        public override string ToString()
        {
            // TimestampValue is formatted by DateTimeOffset.ToString, so this text follows the
            // current culture.
            return "{ Timestamp = " + TimestampValue + Environment.NewLine
                + "  WorkspacePath = " + Quote(WorkspacePathValue) + Environment.NewLine
                + "  ApplicationProfile = " + Quote(ApplicationProfileValue) + " }";
        }

        public int CompareTo(PrismReportHeader obj)
        {
            if (obj is null)
            {
                return 1;
            }
            // DateTimeOffset compares UTC instants, so 10:00 +02:00 and 08:00 +00:00 tie here and
            // the decision passes to WorkspacePath even though the offsets differ.
            int result = TimestampValue.CompareTo(obj.TimestampValue);
            if (result != 0)
            {
                return result;
            }
            result = string.CompareOrdinal(WorkspacePathValue, obj.WorkspacePathValue);
            if (result != 0)
            {
                return result;
            }
            return string.CompareOrdinal(ApplicationProfileValue, obj.ApplicationProfileValue);
        }

        public int CompareTo(object obj)
        {
            // A null argument casts to null and takes the null branch of the typed overload; an
            // argument of another type throws InvalidCastException.
            return CompareTo((PrismReportHeader)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            var other = (PrismReportHeader)obj;
            if (other is null)
            {
                return 1;
            }
            // The comparer receives boxed DateTimeOffset values; with Comparer.Default this gives
            // the same result as the typed CompareTo.
            int result = comp.Compare(TimestampValue, other.TimestampValue);
            if (result != 0)
            {
                return result;
            }
            result = string.CompareOrdinal(WorkspacePathValue, other.WorkspacePathValue);
            if (result != 0)
            {
                return result;
            }
            return string.CompareOrdinal(ApplicationProfileValue, other.ApplicationProfileValue);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            int hash = 0;
            // Uses the same fold as ModuleDescriptor, with the last field first and Timestamp last
            // through comp. DateTimeOffset hashes by its UTC instant, so values that are equal
            // across offsets still hash alike.
            hash = -1640531527 + ((ApplicationProfileValue == null ? 0 : ApplicationProfileValue.GetHashCode()) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + ((WorkspacePathValue == null ? 0 : WorkspacePathValue.GetHashCode()) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (comp.GetHashCode(TimestampValue) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        public override int GetHashCode()
        {
            return GetHashCode(EqualityComparer<object>.Default);
        }

        public bool Equals(PrismReportHeader obj, IEqualityComparer comp)
        {
            if (obj is null)
            {
                return false;
            }
            // Only the timestamp goes through comp; both strings stay ordinal, matching the direct
            // string hashing in GetHashCode(comp).
            return comp.Equals(TimestampValue, obj.TimestampValue)
                && string.Equals(WorkspacePathValue, obj.WorkspacePathValue)
                && string.Equals(ApplicationProfileValue, obj.ApplicationProfileValue);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            return obj is PrismReportHeader other && Equals(other, comp);
        }

        public bool Equals(PrismReportHeader obj)
        {
            if (obj is null)
            {
                return false;
            }
            // Equal instants with different offsets count as equal here, even though ToString
            // prints them differently, for example 10:00 +02:00 against 08:00 +00:00.
            return TimestampValue.Equals(obj.TimestampValue)
                && string.Equals(WorkspacePathValue, obj.WorkspacePathValue)
                && string.Equals(ApplicationProfileValue, obj.ApplicationProfileValue);
        }

        public override bool Equals(object obj)
        {
            return obj is PrismReportHeader other && Equals(other);
        }
    }
    [Serializable]
    public sealed class NameResolutionResult
    {
        internal int SourceSymbolValue;
        internal Identifier SourceIdentifier;
        internal DeclarationReference TargetReference;
        public int SourceSymbol => SourceSymbolValue;
        public Identifier Source => SourceIdentifier;
        public DeclarationReference Target => TargetReference;
        /// <summary>
        /// Stores the arguments exactly as given; none is checked, so Source and Target may both
        /// arrive as null.
        /// </summary>
        public NameResolutionResult(int sourceSymbol, Identifier source, DeclarationReference target)
        {
            SourceSymbolValue = sourceSymbol;
            SourceIdentifier = source;
            TargetReference = target;
        }

        public override string ToString()
        {
            // A null target prints as null instead of throwing.
            return "{ SourceSymbol = " + SourceSymbolValue + Environment.NewLine
                + "  Source = " + SourceIdentifier.ToString() + Environment.NewLine
                + "  Target = " + (TargetReference == null ? "null" : TargetReference.ToString()) + " }";
        }
    }
}

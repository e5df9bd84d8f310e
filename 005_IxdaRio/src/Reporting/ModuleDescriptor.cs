/*
 * Gives a Guid, a name and a version value semantics: equality, hashing and ordering all look at
 * the same three fields, Id first. The plain and structural overloads follow parallel logic, but
 * the structural ones send only the Guid through the supplied comparer, while the strings are
 * always compared and hashed ordinally. The fields are internal, so code in the same assembly can
 * change them after construction, and that changes the hash of any instance already stored in a
 * set or dictionary.
 */
using System;
using System.Collections;
using System.Collections.Generic;
namespace IxdaRio.Reporting
{
    [Serializable]
    public sealed class ModuleDescriptor : IEquatable<ModuleDescriptor>, IStructuralEquatable, IComparable<ModuleDescriptor>, IComparable, IStructuralComparable
    {
        internal Guid IdValue;
        internal string NameValue;
        internal string VersionValue;
        public Guid Id => IdValue;
        public string Name => NameValue;
        public string Version => VersionValue;
        public ModuleDescriptor(Guid id, string name, string version)
        {
            IdValue = id;
            NameValue = name;
            VersionValue = version;
        }

        /// <summary>
        /// Tells null apart from empty in ToString output: null prints bare, while an empty string
        /// prints as two quote marks.
        /// </summary>
        private static string Quote(string value) => value == null ? "null" : "\"" + value + "\"";

        public override string ToString()
        {
            return "{ Id = " + IdValue + Environment.NewLine
                + "  Name = " + Quote(NameValue) + Environment.NewLine
                + "  Version = " + Quote(VersionValue) + " }";
        }

        /// <summary>
        /// Orders by Id, then Name, then Version, stopping at the first difference; CompareOrdinal
        /// sorts a null string before any non-null one, and a null argument ranks below this
        /// instance.
        /// </summary>
        public int CompareTo(ModuleDescriptor obj)
        {
            if (obj is null)
            {
                return 1;
            }
            int result = IdValue.CompareTo(obj.IdValue);
            if (result != 0)
            {
                return result;
            }
            result = string.CompareOrdinal(NameValue, obj.NameValue);
            if (result != 0)
            {
                return result;
            }
            return string.CompareOrdinal(VersionValue, obj.VersionValue);
        }

        public int CompareTo(object obj)
        {
            // A null argument casts to null and reaches the null branch of the typed overload; an
            // argument of another type throws InvalidCastException from the cast.
            return CompareTo((ModuleDescriptor)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            var other = (ModuleDescriptor)obj;
            if (other is null)
            {
                return 1;
            }
            int result = comp.Compare(IdValue, other.IdValue);
            if (result != 0)
            {
                return result;
            }
            result = string.CompareOrdinal(NameValue, other.NameValue);
            if (result != 0)
            {
                return result;
            }
            return string.CompareOrdinal(VersionValue, other.VersionValue);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            int hash = 0;
            // Folds in Version, then Name, then Id, each step mixing the previous value by shifts;
            // int arithmetic wraps silently in the default unchecked context. Because hash starts
            // at 0, a null Version makes this first step yield just the constant.
            hash = -1640531527 + ((VersionValue == null ? 0 : VersionValue.GetHashCode()) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + ((NameValue == null ? 0 : NameValue.GetHashCode()) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (comp.GetHashCode(IdValue) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        public override int GetHashCode()
        {
            // The default object comparer hashes the boxed Guid with Guid.GetHashCode, which
            // matches the Guid.Equals test used by Equals(ModuleDescriptor).
            return GetHashCode(EqualityComparer<object>.Default);
        }

        public bool Equals(ModuleDescriptor obj, IEqualityComparer comp)
        {
            if (obj is null)
            {
                return false;
            }
            // Only the Id goes through comp; names and versions stay ordinal, which matches
            // GetHashCode(comp), since it also hashes the strings directly.
            return comp.Equals(IdValue, obj.IdValue)
                && string.Equals(NameValue, obj.NameValue)
                && string.Equals(VersionValue, obj.VersionValue);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            return obj is ModuleDescriptor other && Equals(other, comp);
        }

        public bool Equals(ModuleDescriptor obj)
        {
            if (obj is null)
            {
                return false;
            }
            return IdValue.Equals(obj.IdValue)
                && string.Equals(NameValue, obj.NameValue)
                && string.Equals(VersionValue, obj.VersionValue);
        }

        public override bool Equals(object obj)
        {
            return obj is ModuleDescriptor other && Equals(other);
        }
    }
}

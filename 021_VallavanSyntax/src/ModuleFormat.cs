/*
 * Defines small immutable records with hand-written structural equality, ordering and hashing in
 * the F# style, plus an exception that carries a module Guid. ModuleFormat holds four independent
 * flags and orders them field by field. KnownModule pairs a Guid with publisher and name strings
 * and orders them by Guid, then publisher, then name. In each type, equality and hashing read the
 * same fields, so equal values hash alike. Both record types print themselves through F#
 * structured formatting.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax
{
    /// <summary>
    /// Any supplied IComparer or IEqualityComparer is ignored, so every comparison, equality test
    /// and hash depends only on the four flags.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ModuleFormat : IEquatable<ModuleFormat>, IStructuralEquatable, IComparable<ModuleFormat>, IComparable, IStructuralComparable
    {
        internal bool idFlag;
        internal bool nameFlag;
        internal bool publisherNameFlag;
        internal bool versionFlag;

        public ModuleFormat(bool id, bool name, bool publisherName, bool version)
        {
            idFlag = id;
            nameFlag = name;
            publisherNameFlag = publisherName;
            versionFlag = version;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public bool Id => idFlag;
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public bool Name => nameFlag;
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public bool PublisherName => publisherNameFlag;
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public bool Version => versionFlag;

        /// <summary>
        /// Builds a new all-false instance on each access, so any two results are equal and hash
        /// alike.
        /// </summary>
        public static ModuleFormat Empty => new ModuleFormat(false, false, false, false);

        public override string ToString()
        {
            // %+A has F# structured formatting print the value together with its field names.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ModuleFormat, string>>(
                new PrintfFormat<FSharpFunc<ModuleFormat, string>, Unit, string, string, ModuleFormat>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Maps false to 0 and true to 1, so each field difference below is -1, 0 or 1.
        /// </summary>
        private static int FlagValue(bool flag) => flag ? 1 : 0;

        /// <summary>
        /// Compares in field order Id, Name, PublisherName, Version, and false sorts before true.
        /// Example: (true,false,false,false) against (false,true,true,true) gives 1 - 0 = 1 at Id,
        /// so the later fields are never read.
        /// </summary>
        public int CompareTo(ModuleFormat other)
        {
            if (other is null)
            {
                return 1;
            }

            int result = FlagValue(idFlag) - FlagValue(other.idFlag);
            if (result != 0)
            {
                return result;
            }

            result = FlagValue(nameFlag) - FlagValue(other.nameFlag);
            if (result != 0)
            {
                return result;
            }

            result = FlagValue(publisherNameFlag) - FlagValue(other.publisherNameFlag);
            if (result != 0)
            {
                return result;
            }

            return FlagValue(versionFlag) - FlagValue(other.versionFlag);
        }

        public int CompareTo(object obj)
        {
            // A null argument casts to null and yields 1, while an object of another type throws
            // InvalidCastException.
            return CompareTo((ModuleFormat)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            return CompareTo((ModuleFormat)obj);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            int hash = 0;
            // Folds the flags in reverse field order, Version first and Id last. Each step shifts
            // the running value left 6 and right 2, then adds the flag and the constant, wrapping
            // on overflow in an unchecked context. With all flags false, the first step gives
            // -1640531527.
            hash = -1640531527 + (FlagValue(versionFlag) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (FlagValue(publisherNameFlag) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (FlagValue(nameFlag) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (FlagValue(idFlag) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(ModuleFormat obj, IEqualityComparer comp)
        {
            return Equals(obj);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            return obj is ModuleFormat other && Equals(other, comp);
        }

        public bool Equals(ModuleFormat obj)
        {
            return obj is not null
                && idFlag == obj.idFlag
                && nameFlag == obj.nameFlag
                && publisherNameFlag == obj.publisherNameFlag
                && versionFlag == obj.versionFlag;
        }

        public override bool Equals(object obj)
        {
            return obj is ModuleFormat other && Equals(other);
        }
    }

    /// <summary>
    /// Value type compared field by field. Its string fields may be null, which CompareOrdinal and
    /// string.Equals accept.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public readonly struct KnownModule : IEquatable<KnownModule>, IStructuralEquatable, IComparable<KnownModule>, IComparable, IStructuralComparable
    {
        internal readonly Guid guidValue;
        internal readonly string publisherValue;
        internal readonly string nameValue;

        public KnownModule(Guid id, string publisher, string name)
        {
            guidValue = id;
            publisherValue = publisher;
            nameValue = name;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public Guid Id => guidValue;
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string Publisher => publisherValue;
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public string Name => nameValue;

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<KnownModule, string>>(
                new PrintfFormat<FSharpFunc<KnownModule, string>, Unit, string, string, KnownModule>("%+A")).Invoke(this);
        }

        public int CompareTo(KnownModule obj)
        {
            // Only the Guid goes through the F# generic comparer. The strings are always compared
            // ordinally.
            return CompareTo(obj, LanguagePrimitives.GenericComparer);
        }

        public int CompareTo(object obj)
        {
            return CompareTo((KnownModule)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            return CompareTo((KnownModule)obj, comp);
        }

        private int CompareTo(KnownModule other, IComparer comp)
        {
            // A tie at each field falls through to the next. CompareOrdinal puts a null publisher
            // or name before any non-null one.
            int result = comp.Compare(guidValue, other.guidValue);
            if (result != 0)
            {
                return result;
            }

            result = string.CompareOrdinal(publisherValue, other.publisherValue);
            if (result != 0)
            {
                return result;
            }

            return string.CompareOrdinal(nameValue, other.nameValue);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            int hash = 0;
            // Hashes name, then publisher, then Guid, with null strings contributing 0. The
            // ordinal string hash agrees with the ordinal string.Equals used by Equals.
            hash = -1640531527 + ((nameValue == null ? 0 : nameValue.GetHashCode()) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + ((publisherValue == null ? 0 : publisherValue.GetHashCode()) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (comp.GetHashCode(guidValue) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(KnownModule obj, IEqualityComparer comp)
        {
            // String equality is ordinal and case-sensitive, so publishers that differ only in
            // case make different modules.
            return comp.Equals(guidValue, obj.guidValue)
                && string.Equals(publisherValue, obj.publisherValue)
                && string.Equals(nameValue, obj.nameValue);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            return obj is KnownModule other && Equals(other, comp);
        }

        public bool Equals(KnownModule obj)
        {
            return guidValue.Equals(obj.guidValue)
                && string.Equals(publisherValue, obj.publisherValue)
                && string.Equals(nameValue, obj.nameValue);
        }

        public override bool Equals(object obj)
        {
            return obj is KnownModule other && Equals(other);
        }
    }

    /// <summary>
    /// Exception that exposes a module Guid through the read-only ModuleId. It declares only the
    /// implicit parameterless constructor, and its field is internal.
    /// </summary>
    [Serializable]
    public sealed class UnknownModuleException : Exception
    {
        internal Guid moduleId;

        public Guid ModuleId => moduleId;
    }
}

/*
 * Groups frozen lookup tables into immutable record-style holders, each table mapping an int key
 * (or a DeclarationIdDispatchKey for field validation) to a long, with one table per operation
 * kind: five in XmlPortDispatchIndex, four in QueryDispatchIndex and one in CodeunitDispatchIndex.
 * Each holder is filled once by its constructor, which stores the dictionaries it is given as they
 * are, and afterwards only exposes them through read-only properties. All three follow one
 * equality pattern: comparer-taking Equals and GetHashCode serve IStructuralEquatable, the
 * parameterless overloads serve ordinary equality, and hashes are folded with a shared
 * shift-and-add step.
 */
using System;
using System.Collections;
using System.Collections.Frozen;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

namespace Vallavan.Graph
{
    /// <summary>
    /// The CompilationMapping attributes mark the class as an F# record and its properties as
    /// fields 0 to 4, the order F# reflection-based tools such as %A printing follow.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class XmlPortDispatchIndex : IEquatable<XmlPortDispatchIndex>, IStructuralEquatable
    {
        /// <summary>
        /// Assigned only by the constructor in the shown code, with no null check; hashing treats a
        /// null map as 0 and object.Equals treats two nulls as equal.
        /// </summary>
        internal FrozenDictionary<int, long> runMap;
        internal FrozenDictionary<int, long> requestPageMap;
        internal FrozenDictionary<int, long> importMap;
        internal FrozenDictionary<int, long> exportMap;
        /// <summary>
        /// Unlike the int-keyed tables, lookups here rely on DeclarationIdDispatchKey's own
        /// equality and hashing.
        /// </summary>
        internal FrozenDictionary<DeclarationIdDispatchKey, long> fieldValidationMap;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public FrozenDictionary<int, long> Run { get { return runMap; } }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public FrozenDictionary<int, long> RequestPage { get { return requestPageMap; } }
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public FrozenDictionary<int, long> Import { get { return importMap; } }
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public FrozenDictionary<int, long> Export { get { return exportMap; } }
        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public FrozenDictionary<DeclarationIdDispatchKey, long> FieldValidation { get { return fieldValidationMap; } }

        /// <summary>
        /// Asks the trimmer to keep every field and property of this type whenever the constructor
        /// is kept, because F# %A formatting reads them by reflection.
        /// </summary>
        [DynamicDependency(
            DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
            DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(XmlPortDispatchIndex))]
        public XmlPortDispatchIndex(
            FrozenDictionary<int, long> run,
            FrozenDictionary<int, long> requestPage,
            FrozenDictionary<int, long> import,
            FrozenDictionary<int, long> export,
            FrozenDictionary<DeclarationIdDispatchKey, long> fieldValidation)
        { runMap = run; requestPageMap = requestPage; importMap = import; exportMap = export; fieldValidationMap = fieldValidation; }

        public override string ToString()
        {
            // Builds an F# format function from the %+A pattern and applies it to this instance,
            // so the text reflects the record's fields and their dictionary contents.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<XmlPortDispatchIndex, string>>(
                new PrintfFormat<FSharpFunc<XmlPortDispatchIndex, string>, Unit, string, string, XmlPortDispatchIndex>("%+A")).Invoke(this);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            // Folds field hashes in reverse declaration order, so fieldValidationMap is mixed
            // first; reordering these calls changes every hash value. With all maps null the first
            // step gives -1640531527, and later steps shift that value and add again, wrapping on
            // overflow in the default unchecked context.
            int hash = 0;
            hash = Mix(hash, fieldValidationMap, comp);
            hash = Mix(hash, exportMap, comp);
            hash = Mix(hash, importMap, comp);
            hash = Mix(hash, requestPageMap, comp);
            hash = Mix(hash, runMap, comp);
            return hash;
        }

        public sealed override int GetHashCode()
        {
            // Uses F#'s generic equality comparer for the default hash, while
            // Equals(XmlPortDispatchIndex) below compares with object.Equals.
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Compares fields in declaration order with the supplied comparer and stops at the first
        /// mismatch; a null argument gives false rather than throwing.
        /// </summary>
        public bool Equals(XmlPortDispatchIndex obj, IEqualityComparer comp)
        {
            if (obj == null)
            {
                return false;
            }
            return comp.Equals(runMap, obj.runMap)
                && comp.Equals(requestPageMap, obj.requestPageMap)
                && comp.Equals(importMap, obj.importMap)
                && comp.Equals(exportMap, obj.exportMap)
                && comp.Equals(fieldValidationMap, obj.fieldValidationMap);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            // The as-cast turns null or any other type into null, which yields false before the
            // typed overload runs.
            XmlPortDispatchIndex other = obj as XmlPortDispatchIndex;
            return other != null && Equals(other, comp);
        }

        public bool Equals(XmlPortDispatchIndex obj)
        {
            if (obj == null)
            {
                return false;
            }
            // Each map is compared as a whole object through object.Equals; this code does not
            // walk entries itself.
            return object.Equals(runMap, obj.runMap)
                && object.Equals(requestPageMap, obj.requestPageMap)
                && object.Equals(importMap, obj.importMap)
                && object.Equals(exportMap, obj.exportMap)
                && object.Equals(fieldValidationMap, obj.fieldValidationMap);
        }

        public sealed override bool Equals(object obj)
        {
            // Routes to the IEquatable overload, so the plain Equals and the comparer-based Equals
            // can differ if the comparer treats maps differently.
            XmlPortDispatchIndex other = obj as XmlPortDispatchIndex;
            return other != null && Equals(other);
        }

        private static int Mix(int hash, object value, IEqualityComparer comp)
        {
            // A null value counts as 0; otherwise the comparer hashes it, then the accumulated
            // hash shifted left 6 plus shifted right 2 (sign-keeping) is added with the fixed
            // constant. For hash 0 and value hash 10 the result is -1640531517.
            int valueHash = value == null ? 0 : comp.GetHashCode(value);
            return -1640531527 + (valueHash + ((hash << 6) + (hash >> 2)));
        }
    }

    /// <summary>
    /// Same record pattern as XmlPortDispatchIndex with four int-keyed tables; equality and hashing
    /// cover exactly these four fields.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class QueryDispatchIndex : IEquatable<QueryDispatchIndex>, IStructuralEquatable
    {
        internal FrozenDictionary<int, long> runMap;
        internal FrozenDictionary<int, long> openMap;
        internal FrozenDictionary<int, long> executeMap;
        internal FrozenDictionary<int, long> readColumnsMap;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public FrozenDictionary<int, long> Run { get { return runMap; } }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public FrozenDictionary<int, long> Open { get { return openMap; } }
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public FrozenDictionary<int, long> Execute { get { return executeMap; } }
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public FrozenDictionary<int, long> ReadColumns { get { return readColumnsMap; } }

        [DynamicDependency(
            DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
            DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(QueryDispatchIndex))]
        public QueryDispatchIndex(
            FrozenDictionary<int, long> run,
            FrozenDictionary<int, long> open,
            FrozenDictionary<int, long> execute,
            FrozenDictionary<int, long> readColumns)
        { runMap = run; openMap = open; executeMap = execute; readColumnsMap = readColumns; }

        public override string ToString()
        {
            // Formats through F# %+A in the same way as the XmlPort index.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<QueryDispatchIndex, string>>(
                new PrintfFormat<FSharpFunc<QueryDispatchIndex, string>, Unit, string, string, QueryDispatchIndex>("%+A")).Invoke(this);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            // Mixes readColumnsMap first and runMap last, the reverse of declaration order; all
            // four maps null gives the same start value -1640531527 after the first step.
            int hash = 0;
            hash = Mix(hash, readColumnsMap, comp);
            hash = Mix(hash, executeMap, comp);
            hash = Mix(hash, openMap, comp);
            hash = Mix(hash, runMap, comp);
            return hash;
        }

        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(QueryDispatchIndex obj, IEqualityComparer comp)
        {
            if (obj == null)
            {
                return false;
            }
            // Short-circuits at the first map the comparer finds unequal; a null argument returns
            // false.
            return comp.Equals(runMap, obj.runMap)
                && comp.Equals(openMap, obj.openMap)
                && comp.Equals(executeMap, obj.executeMap)
                && comp.Equals(readColumnsMap, obj.readColumnsMap);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            QueryDispatchIndex other = obj as QueryDispatchIndex;
            return other != null && Equals(other, comp);
        }

        public bool Equals(QueryDispatchIndex obj)
        {
            if (obj == null)
            {
                return false;
            }
            // Maps are compared as whole objects via object.Equals, matching the pattern of the
            // XmlPort index.
            return object.Equals(runMap, obj.runMap)
                && object.Equals(openMap, obj.openMap)
                && object.Equals(executeMap, obj.executeMap)
                && object.Equals(readColumnsMap, obj.readColumnsMap);
        }

        public sealed override bool Equals(object obj)
        {
            QueryDispatchIndex other = obj as QueryDispatchIndex;
            return other != null && Equals(other);
        }

        /// <summary>
        /// Same mixing step as in XmlPortDispatchIndex, but private to this class, so editing one
        /// copy leaves the other type's hashes unchanged.
        /// </summary>
        private static int Mix(int hash, object value, IEqualityComparer comp)
        {
            int valueHash = value == null ? 0 : comp.GetHashCode(value);
            return -1640531527 + (valueHash + ((hash << 6) + (hash >> 2)));
        }
    }

    /// <summary>
    /// Record holder with a single run table, following the same equality and printing pattern as
    /// the other two indexes.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class CodeunitDispatchIndex : IEquatable<CodeunitDispatchIndex>, IStructuralEquatable
    {
        internal FrozenDictionary<int, long> runMap;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public FrozenDictionary<int, long> Run { get { return runMap; } }

        [DynamicDependency(
            DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
            DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(CodeunitDispatchIndex))]
        public CodeunitDispatchIndex(FrozenDictionary<int, long> run)
        { runMap = run; }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CodeunitDispatchIndex, string>>(
                new PrintfFormat<FSharpFunc<CodeunitDispatchIndex, string>, Unit, string, string, CodeunitDispatchIndex>("%+A")).Invoke(this);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            int hash = 0;
            // Performs one inlined mixing step: because hash starts at 0 both shifts add nothing,
            // so the result is valueHash - 1640531527, for example -1640531527 when runMap is
            // null.
            int valueHash = runMap == null ? 0 : comp.GetHashCode(runMap);
            hash = -1640531527 + (valueHash + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(CodeunitDispatchIndex obj, IEqualityComparer comp)
        {
            if (obj == null)
            {
                return false;
            }
            // With only one field, equality reduces to the comparer's verdict on runMap.
            return comp.Equals(runMap, obj.runMap);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            CodeunitDispatchIndex other = obj as CodeunitDispatchIndex;
            return other != null && Equals(other, comp);
        }

        public bool Equals(CodeunitDispatchIndex obj)
        {
            if (obj == null)
            {
                return false;
            }
            // Compares runMap through object.Equals; two null maps count as equal.
            return object.Equals(runMap, obj.runMap);
        }

        public sealed override bool Equals(object obj)
        {
            CodeunitDispatchIndex other = obj as CodeunitDispatchIndex;
            return other != null && Equals(other);
        }
    }
}

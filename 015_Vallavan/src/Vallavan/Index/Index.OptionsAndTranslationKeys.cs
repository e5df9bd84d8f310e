/*
 * Defines immutable value types: the inputs for building a symbol index over one object, the
 * metadata and units of translation files read from XLIFF, a key that pairs a module with a source
 * and target language, and a four-case status tag. Each type stores exactly what its constructor
 * receives and exposes it through read-only properties. The first four types print themselves with
 * the structured "%+A" formatter. The metadata, unit and key types compare by value, and a unit's
 * equality and hash fold in those of its file metadata. Status values order Empty, Indexing,
 * Ready, Disposed by their tag.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace Vallavan.Index
{
    /// <summary>
    /// Bundles the module id, the object, a context value of type c, the SyntaxFolder that works
    /// over that context and a predicate on ContainerLevel. It defines no equality of its own, so
    /// two instances match only by reference.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ObjectSymbolIndexOptions<c>
    {
        internal Guid moduleGuid;
        internal NavObject sourceNav;
        internal c contextValue;
        internal Vallavan.Folder.ContextBuilder.SyntaxFolder<c> contextBuilderValue;
        /// <summary>
        /// The predicate is stored and exposed as given; calling it is left to whoever reads
        /// AcceptContainerLevel.
        /// </summary>
        internal FSharpFunc<ContainerLevel, bool> containerLevelFilter;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public Guid SourceModuleId => moduleGuid;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public NavObject SourceObject => sourceNav;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public c Context => contextValue;

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public Vallavan.Folder.ContextBuilder.SyntaxFolder<c> ContextBuilder => contextBuilderValue;

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public FSharpFunc<ContainerLevel, bool> AcceptContainerLevel => containerLevelFilter;

        public ObjectSymbolIndexOptions(Guid sourceModuleId, NavObject sourceObject, c context, Vallavan.Folder.ContextBuilder.SyntaxFolder<c> contextBuilder, FSharpFunc<ContainerLevel, bool> acceptContainerLevel)
        {
            moduleGuid = sourceModuleId;
            sourceNav = sourceObject;
            contextValue = context;
            contextBuilderValue = contextBuilder;
            containerLevelFilter = acceptContainerLevel;
        }

        public override string ToString()
        {
            // "%+A" prints every field with its name, so the output grows with the size of the
            // context value and the folder it holds.
            return ExtraTopLevelOperators.PrintFormatToString(
                new PrintfFormat<FSharpFunc<ObjectSymbolIndexOptions<c>, string>, Microsoft.FSharp.Core.Unit, string, string, ObjectSymbolIndexOptions<c>>("%+A")).Invoke(this);
        }
    }

    /// <summary>
    /// Records where a translation file came from and which modules it concerns. Equality and
    /// hashing cover the path, both module ids and the parsed file, so two metadata values read
    /// from the same path match only if their parsed contents are equal too.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ApplicableTranslationFileMetadata : IEquatable<ApplicableTranslationFileMetadata>, IStructuralEquatable
    {
        internal Vallavan.FileSystem.FilePath filePath;
        internal Guid moduleGuid;
        internal FSharpOption<Guid> targetModuleGuid;
        internal Vallavan.Syntax.Xliff.XliffFile xliffFile;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public Vallavan.FileSystem.FilePath SourcePath => filePath;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public Guid SourceModuleId => moduleGuid;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public FSharpOption<Guid> TargetModuleId => targetModuleGuid;

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public Vallavan.Syntax.Xliff.XliffFile File => xliffFile;

        /// <summary>
        /// Reads through to the parsed file on each access instead of keeping a copy.
        /// </summary>
        public Vallavan.Basis.LanguageTag SourceLanguage => xliffFile.SourceLanguage;

        /// <summary>
        /// The file's target language; a file without one applies to no translation, so reading it
        /// there throws.
        /// </summary>
        public Vallavan.Basis.LanguageTag TargetLanguage => xliffFile.TargetLanguage.Item;

        public ApplicableTranslationFileMetadata(Vallavan.FileSystem.FilePath sourcePath, Guid sourceModuleId, FSharpOption<Guid> targetModuleId, Vallavan.Syntax.Xliff.XliffFile file)
        {
            filePath = sourcePath;
            moduleGuid = sourceModuleId;
            targetModuleGuid = targetModuleId;
            xliffFile = file;
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(
                new PrintfFormat<FSharpFunc<ApplicableTranslationFileMetadata, string>, Microsoft.FSharp.Core.Unit, string, string, ApplicableTranslationFileMetadata>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Folds one field hash into the running hash by adding the value, a shifted mix of the
        /// previous hash and a fixed offset. For example, Mix(0, 5) is -1640531527 + 5 =
        /// -1640531522. Sums wrap around in the default unchecked context.
        /// </summary>
        private static int Mix(int hash, int value)
        {
            return -1640531527 + (value + ((hash << 6) + (hash >> 2)));
        }

        /// <summary>
        /// Hashes fields in the reverse of their declaration order: file, target module, source
        /// module, then path. Equal instances still hash equally because each field hash uses the
        /// same comparer as Equals.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            int hash = 0;
            hash = Mix(hash, xliffFile.GetHashCode(comp));
            // The target module id is optional, so the generic hash covers both the absent case
            // and a present Guid.
            hash = Mix(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, targetModuleGuid));
            hash = Mix(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, moduleGuid));
            hash = Mix(hash, filePath.GetHashCode(comp));
            return hash;
        }

        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Uses the caller's comparer for every field, so structural collections can apply their
        /// own equality to the path and parsed file.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (!(obj is ApplicableTranslationFileMetadata other))
            {
                return false;
            }
            // Checks the path first, and the && chain stops at the first mismatch before reaching
            // the costlier comparison of the parsed file.
            return filePath.Equals((object)other.filePath, comp)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, moduleGuid, other.moduleGuid)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, targetModuleGuid, other.targetModuleGuid)
                && xliffFile.Equals((object)other.xliffFile, comp);
        }

        /// <summary>
        /// Uses the fields' own Equals and equivalence-relation equality instead of a passed
        /// comparer; for Guid and an optional Guid both forms agree.
        /// </summary>
        public bool Equals(ApplicableTranslationFileMetadata obj)
        {
            if (obj == null)
            {
                return false;
            }
            return filePath.Equals(obj.filePath)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(moduleGuid, obj.moduleGuid)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(targetModuleGuid, obj.targetModuleGuid)
                && xliffFile.Equals(obj.xliffFile);
        }

        public override bool Equals(object obj)
        {
            return obj is ApplicableTranslationFileMetadata other && Equals(other);
        }
    }

    /// <summary>
    /// Pairs one XLIFF unit with the metadata of the file it was read from, so equal units from
    /// different files stay distinct.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ApplicableTranslationUnit : IEquatable<ApplicableTranslationUnit>, IStructuralEquatable
    {
        internal ApplicableTranslationFileMetadata fileMetadata;
        internal Vallavan.Syntax.Xliff.XliffTranslationUnit translationUnit;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public ApplicableTranslationFileMetadata Context => fileMetadata;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public Vallavan.Syntax.Xliff.XliffTranslationUnit Unit => translationUnit;

        public ApplicableTranslationUnit(ApplicableTranslationFileMetadata context, Vallavan.Syntax.Xliff.XliffTranslationUnit unit)
        {
            fileMetadata = context;
            translationUnit = unit;
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(
                new PrintfFormat<FSharpFunc<ApplicableTranslationUnit, string>, Microsoft.FSharp.Core.Unit, string, string, ApplicableTranslationUnit>("%+A")).Invoke(this);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            int hash = 0;
            // Uses the same fold as Mix: the unit's hash is folded in first, then the metadata's
            // hash.
            hash = -1640531527 + (translationUnit.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (fileMetadata.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (!(obj is ApplicableTranslationUnit other))
            {
                return false;
            }
            // Compares the file metadata before the unit, so units from different files are
            // rejected without comparing the units themselves.
            return fileMetadata.Equals((object)other.fileMetadata, comp)
                && translationUnit.Equals((object)other.translationUnit, comp);
        }

        public bool Equals(ApplicableTranslationUnit obj)
        {
            if (obj == null)
            {
                return false;
            }
            return fileMetadata.Equals(obj.fileMetadata) && translationUnit.Equals(obj.translationUnit);
        }

        public override bool Equals(object obj)
        {
            return obj is ApplicableTranslationUnit other && Equals(other);
        }
    }

    /// <summary>
    /// Identifies one module together with a source and target language. As a readonly struct it is
    /// copied by value, and all three fields take part in equality.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public readonly struct ModuleLanguageKey : IEquatable<ModuleLanguageKey>
    {
        internal readonly Guid keyModuleId;
        internal readonly Vallavan.Basis.LanguageTag sourceTag;
        internal readonly Vallavan.Basis.LanguageTag targetTag;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public Guid ModuleId => keyModuleId;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public Vallavan.Basis.LanguageTag SourceLanguage => sourceTag;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public Vallavan.Basis.LanguageTag TargetLanguage => targetTag;

        public ModuleLanguageKey(Guid moduleId, Vallavan.Basis.LanguageTag sourceLanguage, Vallavan.Basis.LanguageTag targetLanguage)
        {
            keyModuleId = moduleId;
            sourceTag = sourceLanguage;
            targetTag = targetLanguage;
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(
                new PrintfFormat<FSharpFunc<ModuleLanguageKey, string>, Microsoft.FSharp.Core.Unit, string, string, ModuleLanguageKey>("%+A")).Invoke(this);
        }

        public override int GetHashCode()
        {
            // HashCode.Combine takes module, target and source in that order; the order only has
            // to stay the same across calls, because equality checks all three fields.
            return HashCode.Combine(keyModuleId.GetHashCode(), targetTag.GetHashCode(), sourceTag.GetHashCode());
        }

        public override bool Equals(object other)
        {
            // Casting this to the interface boxes the struct and routes the call to the typed
            // Equals, which this type exposes only through IEquatable.
            return other is ModuleLanguageKey key && ((IEquatable<ModuleLanguageKey>)this).Equals(key);
        }

        bool IEquatable<ModuleLanguageKey>.Equals(ModuleLanguageKey other)
        {
            return keyModuleId.Equals(other.keyModuleId)
                && targetTag.Equals(other.targetTag)
                && sourceTag.Equals(other.sourceTag);
        }
    }

    /// <summary>
    /// Encodes four cases in one int tag, 0 to 3. Each static case property builds a fresh value,
    /// and values compare, order and hash purely by tag.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{DebugDisplay(),nq}")]
    public struct ModuleLanguageTranslationIndexStatus : IEquatable<ModuleLanguageTranslationIndexStatus>, IStructuralEquatable, IComparable<ModuleLanguageTranslationIndexStatus>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// The default value of this struct has tag 0, so an uninitialised status reads as Empty.
        /// </summary>
        internal int _tag;

        public static ModuleLanguageTranslationIndexStatus Empty => new ModuleLanguageTranslationIndexStatus(0);

        public bool IsEmpty => Tag == 0;

        public static ModuleLanguageTranslationIndexStatus Indexing => new ModuleLanguageTranslationIndexStatus(1);

        public bool IsIndexing => Tag == 1;

        public static ModuleLanguageTranslationIndexStatus Ready => new ModuleLanguageTranslationIndexStatus(2);

        public bool IsReady => Tag == 2;

        public static ModuleLanguageTranslationIndexStatus Disposed => new ModuleLanguageTranslationIndexStatus(3);

        public bool IsDisposed => Tag == 3;

        /// <summary>
        /// Internal, so code outside the assembly gets values only through the four static
        /// properties.
        /// </summary>
        internal ModuleLanguageTranslationIndexStatus(int tag)
        {
            _tag = tag;
        }

        public int Tag => _tag;

        internal object DebugDisplay()
        {
            return ToString();
        }

        public override string ToString()
        {
            switch (_tag)
            {
                case 0: return "Empty";
                case 1: return "Indexing";
                case 2: return "Ready";
                // Any tag other than 0, 1 or 2 prints as Disposed.
                default: return "Disposed";
            }
        }

        /// <summary>
        /// Returns the tag difference, so the order is Empty &lt; Indexing &lt; Ready &lt;
        /// Disposed. For example, Ready.CompareTo(Empty) gives 2 - 0 = 2, which is positive.
        /// </summary>
        public int CompareTo(ModuleLanguageTranslationIndexStatus obj)
        {
            return _tag == obj._tag ? 0 : _tag - obj._tag;
        }

        public int CompareTo(object obj)
        {
            // Unboxing null throws NullReferenceException, and an object of another type throws
            // InvalidCastException.
            return CompareTo((ModuleLanguageTranslationIndexStatus)obj);
        }

        /// <summary>
        /// The comparer argument is ignored, because the tag alone decides the order.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            var other = (ModuleLanguageTranslationIndexStatus)obj;
            return _tag == other._tag ? 0 : _tag - other._tag;
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            // The tag is used directly as the hash, so the four cases hash to 0, 1, 2 and 3.
            return _tag;
        }

        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Ignores the comparer, and returns false for null or another type rather than throwing.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            return obj is ModuleLanguageTranslationIndexStatus other && _tag == other._tag;
        }

        public bool Equals(ModuleLanguageTranslationIndexStatus obj)
        {
            return _tag == obj._tag;
        }

        public override bool Equals(object obj)
        {
            return obj is ModuleLanguageTranslationIndexStatus other && Equals(other);
        }
    }
}

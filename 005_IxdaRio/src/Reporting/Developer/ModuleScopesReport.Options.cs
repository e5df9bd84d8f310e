/*
 * Holds the inputs for the module-scopes report as an immutable record: output file name,
 * workspace symbol index and progress sink. Equality and hashing cover all three fields. The file
 * name is compared as a string by value. The index and progress sink go through F# generic
 * equality and hashing, so two option sets match only when those also compare equal.
 */
namespace IxdaRio.Reporting.Developer {
    using System;
    using System.Collections;
    using Microsoft.FSharp.Core;
    using Vallavan.Basis;
    using Vallavan.Index;

    public static partial class ModuleScopesReport {
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class Options : IEquatable<Options>, IStructuralEquatable {
            /// <summary>
            /// The report's function objects read these internal fields directly, and the public
            /// properties below expose the same values.
            /// </summary>
            internal string fileName;
            internal WorkspaceSymbolIndex symbolIndex;
            internal IProgress<ProgressInfo> progress;

            public Options(string fileName, WorkspaceSymbolIndex symbols, IProgress<ProgressInfo> progress) {
                this.fileName = fileName;
                symbolIndex = symbols;
                this.progress = progress;
            }

            public string FileName => fileName;
            public WorkspaceSymbolIndex Symbols => symbolIndex;
            public IProgress<ProgressInfo> Progress => progress;

            public override string ToString() {
                // The %+A format prints the record in F# structured form, listing its field
                // values.
                var format = new PrintfFormat<FSharpFunc<Options, string>, Unit, string, string, Options>("%+A");
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Options, string>>(format).Invoke(this);
            }

            private static int CombineHash(int hash, int value) {
                // Mixes the running hash with the next value. For example, hash 0 and value 5 give
                // -1640531527 + (5 + (0 + 0)) = -1640531522.
                return -1640531527 + (value + ((hash << 6) + (hash >> 2)));
            }

            public int GetHashCode(IEqualityComparer comp) {
                // Fields are folded in the order progress, symbol index, file name. Reordering
                // changes the resulting numbers but not which instances count as equal.
                int hash = 0;
                hash = CombineHash(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, progress));
                hash = CombineHash(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, symbolIndex));
                // A null file name contributes 0, and the string's own hash is used here rather
                // than the supplied comparer.
                hash = CombineHash(hash, fileName == null ? 0 : fileName.GetHashCode());
                return hash;
            }

            public override int GetHashCode() {
                // Uses F#'s generic equality comparer, so the plain hash lines up with
                // Equals(Options), which also uses F# generic equality.
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(object obj, IEqualityComparer comp) {
                var other = obj as Options;
                // Null or a non-Options object gives false. The supplied comparer applies only to
                // the index and progress fields; the file name always goes through string.Equals.
                return other != null
                    && string.Equals(fileName, other.fileName)
                    && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, symbolIndex, other.symbolIndex)
                    && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, progress, other.progress);
            }

            public bool Equals(Options obj) {
                // A null argument gives false. The file name is checked first, so a differing path
                // short-circuits before the generic comparisons.
                return obj != null
                    && string.Equals(fileName, obj.fileName)
                    && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(symbolIndex, obj.symbolIndex)
                    && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(progress, obj.progress);
            }

            public override bool Equals(object obj) {
                var other = obj as Options;
                // Delegates to the typed overload, so both Equals entry points give the same
                // answer.
                return other != null && Equals(other);
            }
        }
    }
}

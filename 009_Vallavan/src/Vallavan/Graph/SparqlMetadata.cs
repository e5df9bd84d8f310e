/*
 * Computes, once, the literal forms of the syntax-child edge labels, a ":"-prefixed copy of them
 * and a "|"-joined pattern, and rewrites FormattableString arguments into their literal forms. The
 * SparqlMetadata properties read fields of Support.SyntaxChildData, while that class's static
 * constructor calls back into SparqlMetadata's properties and function singletons. Because of this
 * round trip, the fields must be assigned in the order the constructor uses.
 */
namespace Vallavan.Graph {
    [Microsoft.FSharp.Core.RequireQualifiedAccessAttribute]
    [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Module)]
    public static class SparqlMetadata {
        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static System.Collections.Immutable.ImmutableArray<string> SyntaxChildEdgeLiterals {
            get {
                return Support.SyntaxChildData.SyntaxChildEdgeLiteralList;
            }
        }
        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static string SyntaxChildPattern {
            get {
                return Support.SyntaxChildData.SyntaxChildPatternText;
            }
        }
        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static System.Collections.Immutable.ImmutableArray<string> PrefixedSyntaxChildLiterals {
            get {
                return Support.SyntaxChildData.PrefixedSyntaxLiterals;
            }
        }
        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static Microsoft.FSharp.Core.FSharpFunc<string, string> LiteralPrefixer {
            get {
                return Support.SyntaxChildData.LiteralPrefixer;
            }
        }
        /// <summary>
        /// Returns a new FormattableString with the same format and a copied argument array. Each
        /// argument that LiteralTranslation.TryOf maps to ValueSome is replaced by that string, and
        /// the rest pass through. For $"{a} {b}" with only a translatable, a becomes its literal
        /// and b stays as it was. The caller's arguments are not modified.
        /// </summary>
        public static System.FormattableString Literalize(System.FormattableString line) {
            object[] copy;
            object[] args = line.GetArguments();
            // A null argument array throws ArgumentNullException before any copying.
            if ((object)args == null) {
                throw new System.ArgumentNullException("array");
            }
            object[] array = new object[args.Length];
            int num = 0;
            while (num < array.Length) {
                array[num] = LiteralTranslation.TryOf(args[num]) is Microsoft.FSharp.Core.FSharpValueOption<string> item && item.Tag == 1 ? item.Item : args[num];
                num++;
            }
            copy = array;
            return System.Runtime.CompilerServices.FormattableStringFactory.Create(line.Format, copy);
        }
        [System.Serializable]
        internal sealed class EdgeLabelLiteralizer : Microsoft.FSharp.Core.FSharpFunc<EdgeLabel, string> {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal EdgeLabelLiteralizer() {
            }
            public override string Invoke(EdgeLabel value) {
                return SemanticMeta.EdgeLabels.Literal(value);
            }
            internal static readonly SparqlMetadata.EdgeLabelLiteralizer Instance = new SparqlMetadata.EdgeLabelLiteralizer();
        }
        [System.Serializable]
        internal sealed class LiteralPrefixFormatter : Microsoft.FSharp.Core.FSharpFunc<string, string> {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal LiteralPrefixFormatter() {
            }
            public override string Invoke(string literal) {
                return SparqlMetadata.LiteralPrefixer.Invoke(literal);
            }
            internal static readonly SparqlMetadata.LiteralPrefixFormatter Instance = new SparqlMetadata.LiteralPrefixFormatter();
        }
    }
}
namespace Support {
    /// <summary>
    /// Backing storage for the SparqlMetadata properties, filled by the static constructor below.
    /// </summary>
    internal static class SyntaxChildData {
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly System.Collections.Immutable.ImmutableArray<string> SyntaxChildEdgeLiteralList;
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly string SyntaxChildPatternText;
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly System.Collections.Immutable.ImmutableArray<string> PrefixedSyntaxLiterals;
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Microsoft.FSharp.Core.FSharpFunc<string, string> LiteralPrefixer;
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static int CounterValue;
        /// <summary>
        /// Order matters here. Each later step reads the earlier fields back through SparqlMetadata
        /// while this constructor is still running, and a field not yet assigned would still hold
        /// its default value. With edge literals "a" and "b", the prefixed list becomes ":a", ":b"
        /// and the pattern becomes ":a|:b".
        /// </summary>
        static SyntaxChildData() {
            SyntaxChildEdgeLiteralList = Vallavan.Basis.Block.map<Vallavan.Graph.EdgeLabel, string>((Microsoft.FSharp.Core.FSharpFunc<Vallavan.Graph.EdgeLabel, string>)Vallavan.Graph.SparqlMetadata.EdgeLabelLiteralizer.Instance, Vallavan.Graph.SemanticMeta.SyntaxChildEdgeLabels);
            // Builds a function from the ":%s" format that prefixes a colon, so "x" becomes ":x".
            // LiteralPrefixFormatter on the next line needs this field to be already set.
            LiteralPrefixer = Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<Microsoft.FSharp.Core.FSharpFunc<string, string>>((Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<string, string>, Microsoft.FSharp.Core.Unit, string, string>)new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<string, string>, Microsoft.FSharp.Core.Unit, string, string, string>(":%s"));
            PrefixedSyntaxLiterals = Vallavan.Basis.Block.map<string, string>((Microsoft.FSharp.Core.FSharpFunc<string, string>)Vallavan.Graph.SparqlMetadata.LiteralPrefixFormatter.Instance, Vallavan.Graph.SparqlMetadata.SyntaxChildEdgeLiterals);
            // The ImmutableArray is boxed to IEnumerable<string> so that this string.Join overload
            // joins its elements with "|".
            SyntaxChildPatternText = string.Join("|", (System.Collections.Generic.IEnumerable<string>)(object)Vallavan.Graph.SparqlMetadata.PrefixedSyntaxChildLiterals);
        }
    }
}

/*
 * Defines the closed set of code-line container cases as subclasses of one abstract base. Each
 * case is built by a static New… factory and identified by an integer tag passed to the base
 * constructor. Each case keeps the source Position it covers, and the identifier-like cases also
 * keep the Identifier and one or two declaration references. Debug turns any case back into the
 * source slice it spans, for tracing.
 */
using System;
using Microsoft.FSharp.Core;
using Vallavan.Semantics;
using Vallavan.Syntax;
using Vallavan.Workspace;

namespace IxdaRio.ViewModel;

public static partial class CodeViewModels
{
    /// <summary>
    /// A piece of a code line: a keyword, an identifier with the declaration it refers to, an
    /// operator, a literal, blanks, a comment or a line break. The case is fixed by the tag.
    /// </summary>
    public abstract partial class Container
    {
        /// <summary>
        /// Hidden from the debugger's view so only Tag shows; the value is set once by the case's
        /// constructor and never changes.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// Internal, so only this assembly can add cases; each subclass passes its own fixed tag,
        /// such as 0 for keywords, 1 for identifiers and 22 for mapping blanks.
        /// </summary>
        internal Container(int _tag)
        {
            this._tag = _tag;
        }

        public int Tag => _tag;

        /// <summary>The source text the container covers, with its case name, for traces.</summary>
        public string Debug(string source)
        {
            // Blanks, comment, newline and mapping-blanks cases carry a bare Position, and a
            // mapping pair uses its first blanks run; every other case goes through TokenPosition,
            // which may yield no range.
            FSharpOption<Position> range = this is MappingBlanksContainer m ? FSharpOption<Position>.Some(m.item1.item) : this is BlanksContainer b ? FSharpOption<Position>.Some(b.item) : this is CommentContainer c ? FSharpOption<Position>.Some(c.item) : this is NewlineContainer n ? FSharpOption<Position>.Some(n.item) : TokenPosition(this);
            if (range == null)
            {
                // Without a range, only the case name is shown.
                return GetType().Name;
            }
            // Both ends are clamped into the source so Substring cannot throw: with a 10-character
            // source, StartIndex 8 and StopIndex 15 give start 8, stop 10 and a 2-character slice.
            int start = Math.Max(0, Math.Min(range.Value.StartIndex, source.Length));
            // Stop is kept at or after start, so a reversed range such as 5..3 becomes 5..5 and
            // prints empty text.
            int stop = Math.Max(start, Math.Min(range.Value.StopIndex, source.Length));
            return $"{GetType().Name}[{start}..{stop}] '{source.Substring(start, stop - start)}'";
        }

        /// <summary>
        /// Each factory below returns the matching case typed as the base Container, so callers
        /// tell cases apart by Tag or a type test.
        /// </summary>
        public static Container NewKeywordContainer(Position item) => new KeywordContainer(item);

        public static Container NewIdentifierContainer(Position item1, Identifier item2, SemanticAnalysis.DeclarationReference item3) => new IdentifierContainer(item1, item2, item3);

        /// <summary>
        /// SetCurrentKey and TableTrigger cases hold two declaration references and the other
        /// identifier cases hold one; TransferFields has an optional object reference in place of
        /// the second.
        /// </summary>
        public static Container NewSetCurrentKeyContainer(Position item1, Identifier item2, SemanticAnalysis.DeclarationReference item3, SemanticAnalysis.DeclarationReference item4) => new SetCurrentKeyContainer(item1, item2, item3, item4);

        public static Container NewTransferFieldsContainer(Position item1, Identifier item2, SemanticAnalysis.DeclarationReference item3, FSharpOption<QualifiedObjectReference> item4) => new TransferFieldsContainer(item1, item2, item3, item4);

        public static Container NewClearRecordContainer(Position item1, Identifier item2, SemanticAnalysis.DeclarationReference item3) => new ClearRecordContainer(item1, item2, item3);

        public static Container NewTableTriggerContainer(Position item1, Identifier item2, SemanticAnalysis.DeclarationReference item3, SemanticAnalysis.DeclarationReference item4) => new TableTriggerContainer(item1, item2, item3, item4);

        public static Container NewObjectReferenceContainer(Position item1, ObjectReference item2) => new ObjectReferenceContainer(item1, item2);

        public static Container NewAssignOperatorContainer(Position item) => new AssignOperatorContainer(item);

        public static Container NewDotOperatorContainer(Position item) => new DotOperatorContainer(item);

        public static Container NewSymbolOperatorContainer(Position item) => new SymbolOperatorContainer(item);

        public static Container NewTextOperatorContainer(Position item) => new TextOperatorContainer(item);

        public static Container NewSemicolonContainer(Position item) => new SemicolonContainer(item);

        public static Container NewColonContainer(Position item) => new ColonContainer(item);

        public static Container NewCommaContainer(Position item) => new CommaContainer(item);

        public static Container NewBracketContainer(Position item) => new BracketContainer(item);

        public static Container NewNumericLiteralContainer(Position item) => new NumericLiteralContainer(item);

        public static Container NewDateTimeLiteralContainer(Position item) => new DateTimeLiteralContainer(item);

        public static Container NewBooleanLiteralContainer(Position item) => new BooleanLiteralContainer(item);

        public static Container NewTextLiteralContainer(Position item) => new TextLiteralContainer(item);

        public static Container NewBlanksContainer(Position item) => new BlanksContainer(item);

        public static Container NewCommentContainer(Position item) => new CommentContainer(item);

        public static Container NewNewlineContainer(Position item) => new NewlineContainer(item);

        /// <summary>
        /// Pairs two existing blanks runs; Debug reports only the first one's range.
        /// </summary>
        public static Container NewMappingBlanksContainer(BlanksContainer item1, BlanksContainer item2) => new MappingBlanksContainer(item1, item2);

        [Serializable]
        public class KeywordContainer : Container
        {
            /// <summary>
            /// The keyword's range in the source text.
            /// </summary>
            internal readonly Position item;

            internal KeywordContainer(Position item) : base(0)
            {
                this.item = item;
            }

            public Position Item => item;
        }

        [Serializable]
        public class IdentifierContainer : Container
        {
            /// <summary>
            /// Position of the identifier; Item2 is the parsed name and Item3 the declaration
            /// reference kept with it.
            /// </summary>
            internal readonly Position item1;
            internal readonly Identifier item2;
            internal readonly SemanticAnalysis.DeclarationReference item3;

            internal IdentifierContainer(Position item1, Identifier item2, SemanticAnalysis.DeclarationReference item3) : base(1)
            {
                this.item1 = item1;
                this.item2 = item2;
                this.item3 = item3;
            }

            public Position Item1 => item1;
            public Identifier Item2 => item2;
            public SemanticAnalysis.DeclarationReference Item3 => item3;
        }

        [Serializable]
        public class MappingBlanksContainer : Container
        {
            internal readonly BlanksContainer item1;
            internal readonly BlanksContainer item2;

            internal MappingBlanksContainer(BlanksContainer item1, BlanksContainer item2) : base(22)
            {
                this.item1 = item1;
                this.item2 = item2;
            }

            public BlanksContainer Item1 => item1;
            public BlanksContainer Item2 => item2;
        }

    }
}

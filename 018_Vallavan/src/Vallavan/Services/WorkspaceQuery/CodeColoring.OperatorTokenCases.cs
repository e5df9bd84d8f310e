/*
 * Defines part of the CodeToken hierarchy used for code coloring. Each case is an immutable record
 * that pairs a Position with what appears there: an identifier, a syntax-level object reference,
 * one or more declaration references from SemanticAnalysis, or nothing more for plain punctuation.
 * An internal constructor sets each case's values into internal readonly fields, and public Item
 * properties expose them for reading, so only code in this assembly can create tokens and
 * consumers can only read them. Each case passes a distinct number to the CodeToken constructor,
 * from 4 for ClearRecord up to 16 for Bracket.
 */
using Microsoft.FSharp.Core;
using Vallavan.Semantics;
using Vallavan.Syntax;

namespace Vallavan.Services.WorkspaceQuery;

public static partial class CodeColoring
{
    public abstract partial class CodeToken {
        /// <summary>
        /// Carries a position, the identifier written there and the declaration it refers to. The
        /// reference is a plain value here, not optional as it is in ObjectReference.
        /// </summary>
        public class ClearRecord : CodeToken
        {
            internal readonly Position item1;
            internal readonly Identifier item2;
            internal readonly SemanticAnalysis.DeclarationReference item3;

            internal ClearRecord(Position item1, Identifier item2, SemanticAnalysis.DeclarationReference item3) : base(4)
            {
                this.item1 = item1;
                this.item2 = item2;
                this.item3 = item3;
            }

            public Position Item1 => item1;
            public Identifier Item2 => item2;
            public SemanticAnalysis.DeclarationReference Item3 => item3;
        }

        /// <summary>
        /// Has the same shape as ClearRecord plus a second declaration reference, so one identifier
        /// at Item1 carries two resolved declarations, kept as Item3 and Item4 in constructor
        /// order.
        /// </summary>
        public class TableTrigger : CodeToken
        {
            internal readonly Position item1;
            internal readonly Identifier item2;
            internal readonly SemanticAnalysis.DeclarationReference item3;
            internal readonly SemanticAnalysis.DeclarationReference item4;

            internal TableTrigger(Position item1, Identifier item2, SemanticAnalysis.DeclarationReference item3, SemanticAnalysis.DeclarationReference item4) : base(5)
            {
                this.item1 = item1;
                this.item2 = item2;
                this.item3 = item3;
                this.item4 = item4;
            }

            public Position Item1 => item1;
            public Identifier Item2 => item2;
            public SemanticAnalysis.DeclarationReference Item3 => item3;
            public SemanticAnalysis.DeclarationReference Item4 => item4;
        }

        public class ObjectReference : CodeToken
        {
            internal readonly Position item1;
            /// <summary>
            /// Fully qualified because this nested class has the same name as the syntax type.
            /// Inside the class, the bare name ObjectReference would mean the token class itself.
            /// </summary>
            internal readonly Vallavan.Syntax.ObjectReference item2;
            /// <summary>
            /// ValueNone when no declaration is attached. Unlike the other cases, this token can
            /// exist without a resolved declaration, so readers must test the value option before
            /// taking its value.
            /// </summary>
            internal readonly FSharpValueOption<SemanticAnalysis.DeclarationReference> item3;

            internal ObjectReference(Position item1, Vallavan.Syntax.ObjectReference item2, FSharpValueOption<SemanticAnalysis.DeclarationReference> item3) : base(6)
            {
                this.item1 = item1;
                this.item2 = item2;
                this.item3 = item3;
            }

            public Position Item1 => item1;
            public Vallavan.Syntax.ObjectReference Item2 => item2;
            public FSharpValueOption<SemanticAnalysis.DeclarationReference> Item3 => item3;
        }

        public class ObjectName : CodeToken
        {
            internal readonly Position item1;
            internal readonly Identifier item2;
            internal readonly SemanticAnalysis.DeclarationReference item3;

            internal ObjectName(Position item1, Identifier item2, SemanticAnalysis.DeclarationReference item3) : base(7)
            {
                this.item1 = item1;
                this.item2 = item2;
                this.item3 = item3;
            }

            public Position Item1 => item1;
            public Identifier Item2 => item2;
            public SemanticAnalysis.DeclarationReference Item3 => item3;
        }

        /// <summary>
        /// Keeps only a position and an identifier, with no declaration reference.
        /// </summary>
        public class OptionValue : CodeToken
        {
            internal readonly Position item1;
            internal readonly Identifier item2;

            internal OptionValue(Position item1, Identifier item2) : base(8)
            {
                this.item1 = item1;
                this.item2 = item2;
            }

            public Position Item1 => item1;
            public Identifier Item2 => item2;
        }

        /// <summary>
        /// The cases from AssignOperator through Bracket carry nothing but a Position, so a
        /// consumer can tell them apart only by their type.
        /// </summary>
        public class AssignOperator : CodeToken
        {
            internal readonly Position item;

            internal AssignOperator(Position item) : base(9)
            {
                this.item = item;
            }

            public Position Item => item;
        }

        public class DotOperator : CodeToken
        {
            internal readonly Position item;

            internal DotOperator(Position item) : base(10)
            {
                this.item = item;
            }

            public Position Item => item;
        }

        public class SymbolOperator : CodeToken
        {
            internal readonly Position item;

            internal SymbolOperator(Position item) : base(11)
            {
                this.item = item;
            }

            public Position Item => item;
        }

        public class TextOperator : CodeToken
        {
            internal readonly Position item;

            internal TextOperator(Position item) : base(12)
            {
                this.item = item;
            }

            public Position Item => item;
        }

        public class Semicolon : CodeToken
        {
            internal readonly Position item;

            internal Semicolon(Position item) : base(13)
            {
                this.item = item;
            }

            public Position Item => item;
        }

        public class Colon : CodeToken
        {
            internal readonly Position item;

            internal Colon(Position item) : base(14)
            {
                this.item = item;
            }

            public Position Item => item;
        }

        public class Comma : CodeToken
        {
            internal readonly Position item;

            internal Comma(Position item) : base(15)
            {
                this.item = item;
            }

            public Position Item => item;
        }

        public class Bracket : CodeToken
        {
            internal readonly Position item;

            internal Bracket(Position item) : base(16)
            {
                this.item = item;
            }

            public Position Item => item;
        }

        public partial class NumericLiteral : CodeToken
        {
            /// <summary>
            /// Internal and readonly like the Position fields of the other cases, so it is assigned
            /// only during construction.
            /// </summary>
            internal readonly Position item;
        }
    }
}

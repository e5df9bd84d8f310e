/*
 * Defines the cases of CodeToken, a unit of colored source text, as a tagged union. Each case is a
 * nested subclass whose constructor passes a fixed integer tag to the base, and the Tag property
 * reports that number. Position, Reference, Kind and WithPosition each switch on Tag and cast this
 * to the matching case to read its fields, so a case's tag number and field layout must agree
 * across all four switches. Kind colors the cases that carry a declaration through
 * CodeColoring.classify, while purely lexical cases map to a fixed CodeKind.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace Vallavan.Services.WorkspaceQuery {
    using Position = Vallavan.Syntax.Position;
    using SemanticAnalysis = Vallavan.Semantics.SemanticAnalysis;
    using DeclarationReference = Vallavan.Semantics.SemanticAnalysis.DeclarationReference;
    using SyntaxIdentifier = Vallavan.Syntax.Identifier;
    using SyntaxObjectReference = Vallavan.Syntax.ObjectReference;

    public static partial class CodeColoring {
        /// <summary>
        /// Code Coloring
        /// </summary>
        public abstract partial class CodeToken {
            /// <summary>
            /// Gets a value indicating whether this instance is a comment.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsComment {
                [DebuggerNonUserCode]
                get {
                    // Tag 22 is the Comment case, the same number that Position, Kind and
                    // WithPosition use for Comment tokens.
                    return Tag == 22;
                }
            }
            /// <summary>
            /// Factory for the Newline case. The CompilationMapping attribute records it as union
            /// case 23, the tag IsNewline checks.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 23)]
            [DebuggerNonUserCode]
            public static CodeToken NewNewline(Position item) {
                return new CodeToken.Newline(item);
            }
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsNewline {
                [DebuggerNonUserCode]
                get {
                    // Newline tokens are tag 23, and WithPosition throws for exactly this tag, so
                    // checking IsNewline first lets a caller avoid that exception.
                    return Tag == 23;
                }
            }
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int Tag {
                [DebuggerNonUserCode]
                get {
                    // _tag holds the base constructor argument each case passes, for example 0
                    // from Keyword and 1 from Identifier.
                    return _tag;
                }
            }
            [SpecialName]
            [DebuggerNonUserCode]
            internal object __DebugDisplay() {
                // Backs the DebuggerDisplay attribute on the case classes. It formats this token
                // with the FSharp.Core %A structured printer, using flags and settings that differ
                // from ToString.
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CodeToken, string>>(new PrintfFormat<FSharpFunc<CodeToken, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }
            public override string ToString() {
                // Uses the FSharp.Core %+A structured format, so the text shows the case name and
                // its field values rather than just the type name.
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CodeToken, string>>(new PrintfFormat<FSharpFunc<CodeToken, string>, Unit, string, string, CodeToken>("%+A")).Invoke(this);
            }
            /// <summary>
            /// Gets this instance's position.
            /// </summary>
            public Position Position {
                // Every case carries a position, but each subclass keeps it in its own field, so
                // the getter has to switch on the tag to reach it.
                get {
                    // Cases 1 through 8 store their position in item1 and cases 9 through 23 store
                    // it in item. Every tag not listed falls to the default branch, which assumes
                    // a Keyword (tag 0).
                    switch (Tag) {
                        case 1: {
                            return ((CodeToken.Identifier)this).item1;
                        }
                        case 2: {
                            return ((CodeToken.SetCurrentKey)this).item1;
                        }
                        case 3: {
                            return ((CodeToken.TransferFields)this).item1;
                        }
                        case 4: {
                            return ((CodeToken.ClearRecord)this).item1;
                        }
                        case 5: {
                            return ((CodeToken.TableTrigger)this).item1;
                        }
                        case 6: {
                            return ((CodeToken.ObjectReference)this).item1;
                        }
                        case 7: {
                            return ((CodeToken.ObjectName)this).item1;
                        }
                        case 8: {
                            return ((CodeToken.OptionValue)this).item1;
                        }
                        case 9: {
                            return ((CodeToken.AssignOperator)this).item;
                        }
                        case 10: {
                            return ((CodeToken.DotOperator)this).item;
                        }
                        case 11: {
                            return ((CodeToken.SymbolOperator)this).item;
                        }
                        case 12: {
                            return ((CodeToken.TextOperator)this).item;
                        }
                        case 13: {
                            return ((CodeToken.Semicolon)this).item;
                        }
                        case 14: {
                            return ((CodeToken.Colon)this).item;
                        }
                        case 15: {
                            return ((CodeToken.Comma)this).item;
                        }
                        case 16: {
                            return ((CodeToken.Bracket)this).item;
                        }
                        case 17: {
                            return ((CodeToken.NumericLiteral)this).item;
                        }
                        case 18: {
                            return ((CodeToken.DateTimeLiteral)this).item;
                        }
                        case 19: {
                            return ((CodeToken.BooleanLiteral)this).item;
                        }
                        case 20: {
                            return ((CodeToken.TextLiteral)this).item;
                        }
                        case 21: {
                            return ((CodeToken.Blanks)this).item;
                        }
                        case 22: {
                            return ((CodeToken.Comment)this).item;
                        }
                        case 23: {
                            return ((CodeToken.Newline)this).item;
                        }
                        default: {
                            // Reached for tag 0. Any other unlisted tag would fail this cast with
                            // an InvalidCastException.
                            return ((CodeToken.Keyword)this).item;
                        }
                    }
                }
            }
            /// <summary>
            /// Gets a value indicating whether this instance is an AST node.
            /// </summary>
            public bool IsAstNode {
                get {
                    // Blanks (21), Comment (22) and Newline (23) are trivia, not syntax. Every
                    // other tag, including Keyword (0), counts as a node of the syntax tree.
                    switch (Tag) {
                        case 21:
                        case 22:
                        case 23: {
                            return false;
                        }
                        default: {
                            return true;
                        }
                    }
                }
            }
            /// <summary>
            /// Gets a value indicating whether this instance is an reference to an object if it is one.
            /// </summary>
            public FSharpValueOption<DeclarationReference> Reference {
                get {
                    // Cases 1 to 5 and 7 hold a plain DeclarationReference in item3 and wrap it in
                    // ValueSome. ObjectReference (6) already stores a value option and returns it
                    // as is, so it can yield ValueNone. Every other case yields ValueNone.
                    switch (Tag) {
                        case 1: {
                            return FSharpValueOption<DeclarationReference>.NewValueSome(((CodeToken.Identifier)this).item3);
                        }
                        case 2: {
                            // SetCurrentKey carries two references, and this property returns the
                            // one in item3.
                            return FSharpValueOption<DeclarationReference>.NewValueSome(((CodeToken.SetCurrentKey)this).item3);
                        }
                        case 3: {
                            return FSharpValueOption<DeclarationReference>.NewValueSome(((CodeToken.TransferFields)this).item3);
                        }
                        case 4: {
                            return FSharpValueOption<DeclarationReference>.NewValueSome(((CodeToken.ClearRecord)this).item3);
                        }
                        case 5: {
                            return FSharpValueOption<DeclarationReference>.NewValueSome(((CodeToken.TableTrigger)this).item3);
                        }
                        case 6: {
                            // No wrapping here, because item3 of ObjectReference is itself a
                            // FSharpValueOption<DeclarationReference>.
                            return ((CodeToken.ObjectReference)this).item3;
                        }
                        case 7: {
                            return FSharpValueOption<DeclarationReference>.NewValueSome(((CodeToken.ObjectName)this).item3);
                        }
                        default: {
                            return FSharpValueOption<DeclarationReference>.ValueNone;
                        }
                    }
                }
            }
            /// <summary>
            /// Gets the kind of code token.
            /// </summary>
            public CodeKind Kind {
                get {
                    // Cases 1, 2, 3 and 5 take their kind from CodeColoring.classify on item3, so
                    // the same token text can color differently depending on the declaration it
                    // refers to. The remaining cases map to a fixed CodeKind.
                    switch (Tag) {
                        case 1: {
                            return CodeColoring.classify(((CodeToken.Identifier)this).item3);
                        }
                        case 2: {
                            return CodeColoring.classify(((CodeToken.SetCurrentKey)this).item3);
                        }
                        case 3: {
                            return CodeColoring.classify(((CodeToken.TransferFields)this).item3);
                        }
                        case 4: {
                            // ClearRecord also carries a reference in item3, but its kind is fixed
                            // as RecordClear rather than classified.
                            return CodeKind.RecordClear;
                        }
                        case 5: {
                            return CodeColoring.classify(((CodeToken.TableTrigger)this).item3);
                        }
                        case 6:
                        // ObjectReference and ObjectName share one kind, even though
                        // ObjectReference's reference may be absent.
                        case 7: {
                            return CodeKind.ObjectReference;
                        }
                        case 8: {
                            return CodeKind.OptionValue;
                        }
                        case 9: {
                            return CodeKind.AssignOperator;
                        }
                        case 10: {
                            return CodeKind.DotOperator;
                        }
                        case 11: {
                            return CodeKind.SymbolOperator;
                        }
                        case 12: {
                            return CodeKind.TextOperator;
                        }
                        case 13: {
                            return CodeKind.Semicolon;
                        }
                        case 14: {
                            return CodeKind.Colon;
                        }
                        case 15: {
                            return CodeKind.Comma;
                        }
                        case 16: {
                            return CodeKind.Bracket;
                        }
                        case 17: {
                            return CodeKind.NumericLiteral;
                        }
                        case 18: {
                            return CodeKind.DateTimeLiteral;
                        }
                        case 19: {
                            return CodeKind.BooleanLiteral;
                        }
                        case 20: {
                            return CodeKind.TextLiteral;
                        }
                        case 21: {
                            return CodeKind.Whitespace;
                        }
                        case 22: {
                            return CodeKind.Comment;
                        }
                        case 23: {
                            // Newline maps to Default, not Whitespace, so it is kept apart from
                            // Blanks (21).
                            return CodeKind.Default;
                        }
                        default: {
                            // Tag 0, the Keyword case.
                            return CodeKind.Keyword;
                        }
                    }
                }
            }
            /// <exception cref="System.InvalidOperationException">A newline token cannot take a new position.</exception>
            public CodeToken WithPosition(Position position) {
                // Each branch rebuilds the same case with the new position and copies every other
                // field, so the result differs from this token only in Position.
                switch (Tag) {
                    case 1: {
                        CodeToken.Identifier identifier = (CodeToken.Identifier)this;
                        return CodeToken.NewIdentifier(position, identifier.item2, identifier.item3);
                    }
                    case 4: {
                        CodeToken.ClearRecord clearRecord = (CodeToken.ClearRecord)this;
                        return CodeToken.NewClearRecord(position, clearRecord.item2, clearRecord.item3);
                    }
                    case 2: {
                        CodeToken.SetCurrentKey setCurrentKey = (CodeToken.SetCurrentKey)this;
                        // Both references, item3 and item4, are carried over, unlike Reference,
                        // which reads only item3.
                        return CodeToken.NewSetCurrentKey(position, setCurrentKey.item2, setCurrentKey.item3, setCurrentKey.item4);
                    }
                    case 3: {
                        CodeToken.TransferFields transferFields = (CodeToken.TransferFields)this;
                        // The optional object reference in item4 is kept as is, whether Some or
                        // None.
                        return CodeToken.NewTransferFields(position, transferFields.item2, transferFields.item3, transferFields.item4);
                    }
                    case 5: {
                        CodeToken.TableTrigger tableTrigger = (CodeToken.TableTrigger)this;
                        return CodeToken.NewTableTrigger(position, tableTrigger.item2, tableTrigger.item3, tableTrigger.item4);
                    }
                    case 6: {
                        CodeToken.ObjectReference objectReference = (CodeToken.ObjectReference)this;
                        return CodeToken.NewObjectReference(position, objectReference.item2, objectReference.item3);
                    }
                    case 7: {
                        CodeToken.ObjectName objectName = (CodeToken.ObjectName)this;
                        return CodeToken.NewObjectName(position, objectName.item2, objectName.item3);
                    }
                    case 8: {
                        CodeToken.OptionValue optionValue = (CodeToken.OptionValue)this;
                        // OptionValue keeps its second field. Cases 9 through 22 carry nothing but
                        // a position and are rebuilt from it alone.
                        return CodeToken.NewOptionValue(position, optionValue.item2);
                    }
                    case 9: {
                        return CodeToken.NewAssignOperator(position);
                    }
                    case 10: {
                        return CodeToken.NewDotOperator(position);
                    }
                    case 11: {
                        return CodeToken.NewSymbolOperator(position);
                    }
                    case 12: {
                        return CodeToken.NewTextOperator(position);
                    }
                    case 13: {
                        return CodeToken.NewSemicolon(position);
                    }
                    case 14: {
                        return CodeToken.NewColon(position);
                    }
                    case 15: {
                        return CodeToken.NewComma(position);
                    }
                    case 16: {
                        return CodeToken.NewBracket(position);
                    }
                    case 17: {
                        return CodeToken.NewNumericLiteral(position);
                    }
                    case 18: {
                        return CodeToken.NewDateTimeLiteral(position);
                    }
                    case 19: {
                        return CodeToken.NewBooleanLiteral(position);
                    }
                    case 20: {
                        return CodeToken.NewTextLiteral(position);
                    }
                    case 21: {
                        return CodeToken.NewBlanks(position);
                    }
                    case 22: {
                        return CodeToken.NewComment(position);
                    }
                    case 23: {
                        // Newline is the only case refused here, and the message embeds this token
                        // via %A. Callers that shift tokens need to skip Newline tokens (see
                        // IsNewline) or catch InvalidOperationException.
                        throw new InvalidOperationException(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, CodeToken>("A newline token cannot take a new position: %A%P()", new object[] { this }, new Type[] { typeof(CodeToken) })));
                    }
                    default: {
                        // Tag 0 and any tag not listed above become a Keyword at the new position.
                        return CodeToken.NewKeyword(position);
                    }
                }
            }
            /// <summary>
            /// Represents a keyword e.g if, while etc.
            /// </summary>
            [DebuggerTypeProxy(typeof(KeywordFieldsView))]
            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [SpecialName]
            public class Keyword : CodeToken {
                /// <summary>
                /// The keyword's position, read by the default branch of Position and by Item.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly Position item;
                /// <summary>
                /// Asks the trimmer to keep CodeToken's fields and properties whenever this
                /// constructor is kept, so members reached by reflection, such as by the %A
                /// printer, survive trimming.
                /// </summary>
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CodeToken))]
                [DebuggerNonUserCode]
                internal Keyword(Position item) : base(0) {
                    this.item = item;
                }
                /// <summary>
                /// CompilationMapping(Field, 0, 0) ties this property to field 0 of union case 0,
                /// which is how FSharp.Core reflection finds the case's fields.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                [DebuggerNonUserCode]
                public Position Item {
                    [DebuggerNonUserCode]
                    get {
                        return item;
                    }
                }
            }

            /// <summary>
            /// Represents a identifier e.g. "random variable".
            /// </summary>
            [DebuggerTypeProxy(typeof(IdentifierFieldsView))]
            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [SpecialName]
            public class Identifier : CodeToken {
                /// <summary>
                /// Position of the identifier's text, which Position returns for tag 1.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly Position item1;
                /// <summary>
                /// Syntax node for the identifier. Position, Reference and Kind do not read it, and
                /// WithPosition only copies it.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly SyntaxIdentifier item2;
                /// <summary>
                /// Declaration the identifier refers to. Reference wraps it in ValueSome, and Kind
                /// passes it to classify to choose a color.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly DeclarationReference item3;
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CodeToken))]
                [DebuggerNonUserCode]
                internal Identifier(Position item1, SyntaxIdentifier item2, DeclarationReference item3) : base(1) {
                    this.item1 = item1;
                    this.item2 = item2;
                    this.item3 = item3;
                }
                /// <summary>
                /// The field mappings (1, 0), (1, 1) and (1, 2) list case 1's fields in declaration
                /// order.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                [DebuggerNonUserCode]
                public Position Item1 {
                    [DebuggerNonUserCode]
                    get {
                        return item1;
                    }
                }
                [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
                [DebuggerNonUserCode]
                public SyntaxIdentifier Item2 {
                    [DebuggerNonUserCode]
                    get {
                        return item2;
                    }
                }
                [CompilationMapping(SourceConstructFlags.Field, 1, 2)]
                [DebuggerNonUserCode]
                public DeclarationReference Item3 {
                    [DebuggerNonUserCode]
                    get {
                        return item3;
                    }
                }
            }

            /// <summary>
            /// Case with tag 2, holding a position, a syntax identifier and two declaration
            /// references. Kind and Reference use only the first reference, item3.
            /// </summary>
            [DebuggerTypeProxy(typeof(SetCurrentKeyFieldsView))]
            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [SpecialName]
            public class SetCurrentKey : CodeToken {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly Position item1;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly SyntaxIdentifier item2;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly DeclarationReference item3;
                /// <summary>
                /// Second reference, read only by Item4 and carried over by WithPosition.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly DeclarationReference item4;
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CodeToken))]
                [DebuggerNonUserCode]
                internal SetCurrentKey(Position item1, SyntaxIdentifier item2, DeclarationReference item3, DeclarationReference item4) : base(2) {
                    this.item1 = item1;
                    this.item2 = item2;
                    this.item3 = item3;
                    this.item4 = item4;
                }
                [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
                [DebuggerNonUserCode]
                public Position Item1 {
                    [DebuggerNonUserCode]
                    get {
                        return item1;
                    }
                }
                [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
                [DebuggerNonUserCode]
                public SyntaxIdentifier Item2 {
                    [DebuggerNonUserCode]
                    get {
                        return item2;
                    }
                }
                [CompilationMapping(SourceConstructFlags.Field, 2, 2)]
                [DebuggerNonUserCode]
                public DeclarationReference Item3 {
                    [DebuggerNonUserCode]
                    get {
                        return item3;
                    }
                }
                /// <summary>
                /// The attribute order is swapped relative to the other properties, but the mapping
                /// still places Item4 as field 3 of case 2.
                /// </summary>
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 2, 3)]
                public DeclarationReference Item4 {
                    [DebuggerNonUserCode]
                    get {
                        return item4;
                    }
                }
            }

            /// <summary>
            /// Case with tag 3. Besides the position, identifier and declaration reference it
            /// shares in layout with Identifier, it holds an optional SyntaxObjectReference in
            /// item4.
            /// </summary>
            [DebuggerTypeProxy(typeof(TransferFieldsView))]
            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [SpecialName]
            public class TransferFields : CodeToken {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly Position item1;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly SyntaxIdentifier item2;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly DeclarationReference item3;
                /// <summary>
                /// An FSharpOption, whose None is represented as null, so code reading Item4 should
                /// test it, for example with FSharpOption&lt;T&gt;.get_IsSome, before taking Value.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly FSharpOption<SyntaxObjectReference> item4;
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CodeToken))]
                [DebuggerNonUserCode]
                internal TransferFields(Position item1, SyntaxIdentifier item2, DeclarationReference item3, FSharpOption<SyntaxObjectReference> item4) : base(3) {
                    this.item1 = item1;
                    this.item2 = item2;
                    this.item3 = item3;
                    this.item4 = item4;
                }
                [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
                [DebuggerNonUserCode]
                public Position Item1 {
                    [DebuggerNonUserCode]
                    get {
                        return item1;
                    }
                }
                [CompilationMapping(SourceConstructFlags.Field, 3, 1)]
                [DebuggerNonUserCode]
                public SyntaxIdentifier Item2 {
                    [DebuggerNonUserCode]
                    get {
                        return item2;
                    }
                }
                [CompilationMapping(SourceConstructFlags.Field, 3, 2)]
                [DebuggerNonUserCode]
                public DeclarationReference Item3 {
                    [DebuggerNonUserCode]
                    get {
                        return item3;
                    }
                }
                /// <summary>
                /// Case 3, field 3, the last field of TransferFields.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 3, 3)]
                [DebuggerNonUserCode]
                public FSharpOption<SyntaxObjectReference> Item4 {
                    [DebuggerNonUserCode]
                    get {
                        return item4;
                    }
                }
            }
        }
    }
}

/*
 * Wraps individual CodeToken cases in small view classes and defines three record types used by
 * code colouring. CodeLineTokens holds one line's optional start position and token array. CodeRun
 * ties a piece of text to a CodeKind and its token. FragmentLine pairs a start index with text.
 * Each view class takes one case instance in its constructor, keeps it in _obj, and exposes that
 * case's fields as read-only Item properties. Apart from the two ToString overrides, every member
 * here returns a field that a constructor set, so these types compute nothing and hold only what
 * they are given.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;


namespace Vallavan.Services.WorkspaceQuery
{
    public static partial class CodeColoring
    {
        public abstract partial class CodeToken
        {
            internal partial class ObjectNameCase
            {
                /// <summary>
                /// Item3 reads the third field of the wrapped ObjectName case. The mapping
                /// attribute ties it to union case 7, field index 2, counting from zero.
                /// DebuggerNonUserCode on the property and on its getter makes the debugger step
                /// over this accessor rather than into it.
                /// </summary>
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 7, 2)]
                public global::Vallavan.Semantics.SemanticAnalysis.DeclarationReference Item3 { [global::System.Diagnostics.DebuggerNonUserCodeAttribute()] get {
 return _obj.item3; } }
            }

            /// <summary>
            /// View over a CodeToken.OptionValue case that exposes its two fields as Item1 and
            /// Item2. The class is marked SpecialName, so tools that honour that flag treat it as
            /// special rather than as ordinary API.
            /// </summary>
            [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
            internal class OptionValueCase
            {
                /// <summary>
                /// The wrapped OptionValue instance. It is hidden from debugger display so that
                /// only the Item properties appear when the view is inspected.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal CodeToken.OptionValue _obj;
                /// <summary>
                /// DynamicDependency tells the trimmer to keep the public and non-public fields and
                /// properties of CodeToken whenever this constructor is kept, because the getters
                /// read those fields. Nothing checks obj for null, so passing null makes every Item
                /// getter throw NullReferenceException.
                /// </summary>
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(((global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields) 
                | (global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties)), typeof(global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken))]
                public OptionValueCase(CodeToken.OptionValue obj) {
                    this._obj = obj;
                }

                /// <summary>
                /// Maps to union case 8, field 0, which is the first field of OptionValue. It
                /// returns that case's Position unchanged.
                /// </summary>
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 8, 0)]
                public global::Vallavan.Syntax.Position Item1 { [global::System.Diagnostics.DebuggerNonUserCodeAttribute()] get {
 return _obj.item1; } }

                /// <summary>
                /// Maps to union case 8, field 1. Item2 is the case's Identifier, the second field
                /// in declaration order.
                /// </summary>
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 8, 1)]
                public global::Vallavan.Syntax.Identifier Item2 { [global::System.Diagnostics.DebuggerNonUserCodeAttribute()] get {
 return _obj.item2; } }
            }

            /// <summary>
            /// View over a CodeToken.AssignOperator case. That case carries a single Position,
            /// exposed as Item.
            /// </summary>
            [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
            internal class AssignOperatorCase
            {
                /// <summary>
                /// The wrapped AssignOperator instance. It is hidden from the debugger's field list
                /// so that only Item shows.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal CodeToken.AssignOperator _obj;
                /// <summary>
                /// Stores obj without validation. The DynamicDependency keeps CodeToken's fields
                /// and properties from being trimmed while this constructor is reachable.
                /// </summary>
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(((global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields) 
                | (global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties)), typeof(global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken))]
                public AssignOperatorCase(CodeToken.AssignOperator obj) {
                    this._obj = obj;
                }

                /// <summary>
                /// The mapping attribute ties Item to union case 9, field 0. A single-field case
                /// names its property Item rather than Item1.
                /// </summary>
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 9, 0)]
                public global::Vallavan.Syntax.Position Item { [global::System.Diagnostics.DebuggerNonUserCodeAttribute()] get {
 return _obj.item; } }
            }

            /// <summary>
            /// View over a CodeToken.DotOperator case, which carries one Position.
            /// </summary>
            [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
            internal class DotOperatorCase
            {
                /// <summary>
                /// The wrapped DotOperator instance. It is not shown by the debugger.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal CodeToken.DotOperator _obj;
                /// <summary>
                /// Keeps a reference to obj. It does not copy it, and a null argument is accepted
                /// here but fails later when Item is read.
                /// </summary>
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(((global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields) 
                | (global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties)), typeof(global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken))]
                public DotOperatorCase(CodeToken.DotOperator obj) {
                    this._obj = obj;
                }

                /// <summary>
                /// Maps to union case 10, field 0, and returns the DotOperator's Position.
                /// </summary>
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 10, 0)]
                public global::Vallavan.Syntax.Position Item { [global::System.Diagnostics.DebuggerNonUserCodeAttribute()] get {
 return _obj.item; } }
            }

            /// <summary>
            /// View over a CodeToken.SymbolOperator case. Like the other operator views, it has one
            /// Position field.
            /// </summary>
            [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
            internal class SymbolOperatorCase
            {
                /// <summary>
                /// The wrapped SymbolOperator instance. It is hidden from debugger display.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal CodeToken.SymbolOperator _obj;
                /// <summary>
                /// Stores obj. The DynamicDependency attribute is the same as on every view
                /// constructor, so trimming keeps the CodeToken members that Item reads.
                /// </summary>
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(((global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields) 
                | (global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties)), typeof(global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken))]
                public SymbolOperatorCase(CodeToken.SymbolOperator obj) {
                    this._obj = obj;
                }

                /// <summary>
                /// Maps to union case 11, field 0, and returns the stored Position.
                /// </summary>
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 11, 0)]
                public global::Vallavan.Syntax.Position Item { [global::System.Diagnostics.DebuggerNonUserCodeAttribute()] get {
 return _obj.item; } }
            }

            /// <summary>
            /// View over a CodeToken.TextOperator case, exposing its single Position.
            /// </summary>
            [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
            internal class TextOperatorCase
            {
                /// <summary>
                /// The wrapped TextOperator instance. It is hidden from the debugger's member list.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal CodeToken.TextOperator _obj;
                /// <summary>
                /// Keeps obj as given. There is no null check, so a null obj makes Item throw when
                /// read.
                /// </summary>
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(((global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields) 
                | (global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties)), typeof(global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken))]
                public TextOperatorCase(CodeToken.TextOperator obj) {
                    this._obj = obj;
                }

                /// <summary>
                /// Maps to union case 12, field 0, and returns the TextOperator's Position.
                /// </summary>
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 12, 0)]
                public global::Vallavan.Syntax.Position Item { [global::System.Diagnostics.DebuggerNonUserCodeAttribute()] get {
 return _obj.item; } }
            }

            /// <summary>
            /// View over a CodeToken.Semicolon punctuation case, which stores only a Position.
            /// </summary>
            [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
            internal class SemicolonCase
            {
                /// <summary>
                /// The wrapped Semicolon instance. It is hidden from debugger display.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal CodeToken.Semicolon _obj;
                /// <summary>
                /// Stores obj. The DynamicDependency keeps CodeToken's fields and properties
                /// available to the getter after trimming.
                /// </summary>
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(((global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields) 
                | (global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties)), typeof(global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken))]
                public SemicolonCase(CodeToken.Semicolon obj) {
                    this._obj = obj;
                }

                /// <summary>
                /// Maps to union case 13, field 0, and returns where the semicolon token is.
                /// </summary>
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 13, 0)]
                public global::Vallavan.Syntax.Position Item { [global::System.Diagnostics.DebuggerNonUserCodeAttribute()] get {
 return _obj.item; } }
            }

            /// <summary>
            /// View over a CodeToken.Colon case with a single Position field.
            /// </summary>
            [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
            internal class ColonCase
            {
                /// <summary>
                /// The wrapped Colon instance. It is not listed by the debugger.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal CodeToken.Colon _obj;
                /// <summary>
                /// Stores obj as given, with no validation.
                /// </summary>
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(((global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields) 
                | (global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties)), typeof(global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken))]
                public ColonCase(CodeToken.Colon obj) {
                    this._obj = obj;
                }

                /// <summary>
                /// Maps to union case 14, field 0, and returns the colon's Position.
                /// </summary>
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 14, 0)]
                public global::Vallavan.Syntax.Position Item { [global::System.Diagnostics.DebuggerNonUserCodeAttribute()] get {
 return _obj.item; } }
            }

            /// <summary>
            /// View over a CodeToken.Comma case, exposing its Position as Item.
            /// </summary>
            [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
            internal class CommaCase
            {
                /// <summary>
                /// The wrapped Comma instance. It is hidden from debugger display.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal CodeToken.Comma _obj;
                /// <summary>
                /// Keeps a reference to obj. A null obj is accepted here and fails when Item is
                /// read.
                /// </summary>
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(((global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields) 
                | (global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties)), typeof(global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken))]
                public CommaCase(CodeToken.Comma obj) {
                    this._obj = obj;
                }

                /// <summary>
                /// Maps to union case 15, field 0, and returns the comma's Position.
                /// </summary>
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 15, 0)]
                public global::Vallavan.Syntax.Position Item { [global::System.Diagnostics.DebuggerNonUserCodeAttribute()] get {
 return _obj.item; } }
            }

            /// <summary>
            /// View over a CodeToken.Bracket case. Only its Position is exposed.
            /// </summary>
            [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
            internal class BracketCase
            {
                /// <summary>
                /// The wrapped Bracket instance. It is hidden from the debugger.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal CodeToken.Bracket _obj;
                /// <summary>
                /// Stores obj. DynamicDependency keeps CodeToken's members from being trimmed while
                /// this constructor exists.
                /// </summary>
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(((global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields) 
                | (global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties)), typeof(global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken))]
                public BracketCase(CodeToken.Bracket obj) {
                    this._obj = obj;
                }

                /// <summary>
                /// Maps to union case 16, field 0, and returns the bracket's Position.
                /// </summary>
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 16, 0)]
                public global::Vallavan.Syntax.Position Item { [global::System.Diagnostics.DebuggerNonUserCodeAttribute()] get {
 return _obj.item; } }
            }

            /// <summary>
            /// View over a CodeToken.NumericLiteral case. It follows the same shape as the Case
            /// classes, with one Position exposed as Item.
            /// </summary>
            [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
            internal class NumericLiteralDebugView
            {
                /// <summary>
                /// The wrapped NumericLiteral instance. It is hidden from debugger display.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal CodeToken.NumericLiteral _obj;
                /// <summary>
                /// Stores obj without a null check.
                /// </summary>
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(((global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields) 
                | (global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties)), typeof(global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken))]
                public NumericLiteralDebugView(CodeToken.NumericLiteral obj) {
                    this._obj = obj;
                }

                /// <summary>
                /// Maps to union case 17, field 0, and returns the numeric literal's Position.
                /// </summary>
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 17, 0)]
                public global::Vallavan.Syntax.Position Item { [global::System.Diagnostics.DebuggerNonUserCodeAttribute()] get {
 return _obj.item; } }
            }

            /// <summary>
            /// View over a CodeToken.DateTimeLiteral case with a single Position field.
            /// </summary>
            [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
            internal class DateTimeLiteralCase
            {
                /// <summary>
                /// The wrapped DateTimeLiteral instance. It is not shown by the debugger.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal CodeToken.DateTimeLiteral _obj;
                /// <summary>
                /// Keeps obj as given. The DynamicDependency keeps CodeToken's fields and
                /// properties for the getter below.
                /// </summary>
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(((global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields) 
                | (global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties)), typeof(global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken))]
                public DateTimeLiteralCase(CodeToken.DateTimeLiteral obj) {
                    this._obj = obj;
                }

                /// <summary>
                /// Maps to union case 18, field 0, and returns the literal's Position.
                /// </summary>
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 18, 0)]
                public global::Vallavan.Syntax.Position Item { [global::System.Diagnostics.DebuggerNonUserCodeAttribute()] get {
 return _obj.item; } }
            }

            /// <summary>
            /// View over a CodeToken.BooleanLiteral case, exposing its Position.
            /// </summary>
            [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
            internal class BooleanLiteralCase
            {
                /// <summary>
                /// The wrapped BooleanLiteral instance. It is hidden from debugger display.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal CodeToken.BooleanLiteral _obj;
                /// <summary>
                /// Stores obj. A null argument is accepted but makes Item throw.
                /// </summary>
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(((global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields) 
                | (global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties)), typeof(global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken))]
                public BooleanLiteralCase(CodeToken.BooleanLiteral obj) {
                    this._obj = obj;
                }

                /// <summary>
                /// Maps to union case 19, field 0, and returns the boolean literal's Position.
                /// </summary>
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 19, 0)]
                public global::Vallavan.Syntax.Position Item { [global::System.Diagnostics.DebuggerNonUserCodeAttribute()] get {
 return _obj.item; } }
            }

            /// <summary>
            /// View over a CodeToken.TextLiteral case. Only the Position is stored on this case.
            /// </summary>
            [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
            internal class TextLiteralCase
            {
                /// <summary>
                /// The wrapped TextLiteral instance. It is not listed by the debugger.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal CodeToken.TextLiteral _obj;
                /// <summary>
                /// Stores obj without validation or copying.
                /// </summary>
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(((global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields) 
                | (global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties)), typeof(global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken))]
                public TextLiteralCase(CodeToken.TextLiteral obj) {
                    this._obj = obj;
                }

                /// <summary>
                /// Maps to union case 20, field 0, and returns where the text literal is.
                /// </summary>
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 20, 0)]
                public global::Vallavan.Syntax.Position Item { [global::System.Diagnostics.DebuggerNonUserCodeAttribute()] get {
 return _obj.item; } }
            }

            /// <summary>
            /// View over a CodeToken.Blanks case, which holds one Position.
            /// </summary>
            [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
            internal class BlanksCase
            {
                /// <summary>
                /// The wrapped Blanks instance. It is hidden from debugger display.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal CodeToken.Blanks _obj;
                /// <summary>
                /// Stores obj. DynamicDependency keeps the CodeToken members that Item reads.
                /// </summary>
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(((global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields) 
                | (global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties)), typeof(global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken))]
                public BlanksCase(CodeToken.Blanks obj) {
                    this._obj = obj;
                }

                /// <summary>
                /// Maps to union case 21, field 0, and returns the Position of the blank run.
                /// </summary>
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 21, 0)]
                public global::Vallavan.Syntax.Position Item { [global::System.Diagnostics.DebuggerNonUserCodeAttribute()] get {
 return _obj.item; } }
            }

            /// <summary>
            /// View over a CodeToken.Comment case, exposing its Position as Item.
            /// </summary>
            [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
            internal class CommentCase
            {
                /// <summary>
                /// The wrapped Comment instance. It is hidden from the debugger.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal CodeToken.Comment _obj;
                /// <summary>
                /// Keeps obj as given. There is no null check.
                /// </summary>
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(((global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields) 
                | (global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties)), typeof(global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken))]
                public CommentCase(CodeToken.Comment obj) {
                    this._obj = obj;
                }

                /// <summary>
                /// Maps to union case 22, field 0, and returns the comment's Position.
                /// </summary>
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 22, 0)]
                public global::Vallavan.Syntax.Position Item { [global::System.Diagnostics.DebuggerNonUserCodeAttribute()] get {
 return _obj.item; } }
            }

            /// <summary>
            /// View over a CodeToken.Newline case. It has the highest case index here, 23.
            /// </summary>
            [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
            internal class NewlineCase
            {
                /// <summary>
                /// The wrapped Newline instance. It is hidden from debugger display.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal CodeToken.Newline _obj;
                /// <summary>
                /// Stores obj. The same trimming dependency on CodeToken applies as for every other
                /// view.
                /// </summary>
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(((global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields) 
                | (global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties)), typeof(global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken))]
                public NewlineCase(CodeToken.Newline obj) {
                    this._obj = obj;
                }

                /// <summary>
                /// Maps to union case 23, field 0, and returns the newline's Position.
                /// </summary>
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 23, 0)]
                public global::Vallavan.Syntax.Position Item { [global::System.Diagnostics.DebuggerNonUserCodeAttribute()] get {
 return _obj.item; } }
            }
        }

        /// <summary>
        /// Sealed, immutable record that pairs one line's tokens with an optional start position.
        /// NoEquality and NoComparison mean it has no structural equality or ordering, and Equals
        /// is not overridden, so two instances with the same contents compare only by reference. It
        /// is marked Serializable.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
        [global::Microsoft.FSharp.Core.NoEqualityAttribute()]
        [global::Microsoft.FSharp.Core.NoComparisonAttribute()]
        [global::System.Serializable()]
        public sealed class CodeLineTokens
        {
            /// <summary>
            /// Backs StartPos. FSharpOption None is represented as null, so callers should test
            /// IsSome or IsNone instead of dereferencing the value directly.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal FSharpOption<int> startPosition;
            /// <summary>
            /// Backs Tokens. The constructor stores the caller's array reference, so changes made
            /// to that array later also show through Tokens.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal CodeToken[] tokens2;
            /// <summary>
            /// The mapping attribute marks StartPos as record field 0. F# code therefore sees it as
            /// the first field in construction and pattern matching.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
            public FSharpOption<int> StartPos { [global::System.Diagnostics.DebuggerNonUserCodeAttribute()] get {
 return startPosition; } }

            /// <summary>
            /// Record field 1. It returns the stored array itself, so a caller can change its
            /// elements in place.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
            public CodeToken[] Tokens { [global::System.Diagnostics.DebuggerNonUserCodeAttribute()] get {
 return tokens2; } }

            /// <summary>
            /// Takes the fields in record order, start position first and tokens second. It stores
            /// them as given. DynamicDependency keeps this record's fields and properties when
            /// trimming.
            /// </summary>
            [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(((global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields) 
            | (global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties)), typeof(global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeLineTokens))]
            public CodeLineTokens(FSharpOption<int> startPos, CodeToken[] tokens) {
                this.startPosition = startPos;
                this.tokens2 = tokens;
            }

            /// <summary>
            /// Formats the record with the F# "%+A" structured printer, which writes field names
            /// and nested values, including each CodeToken in the array. A new format object is
            /// built on every call.
            /// </summary>
            public override string ToString() {
                return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeLineTokens, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeLineTokens, string>, Unit, string, string, global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeLineTokens>("%+A")).Invoke(this);
            }
        }

        /// <summary>
        /// Struct record for one coloured span: the text, the CodeKind chosen for it, and the token
        /// it came from. Being a struct, default(CodeRun) has a null Text and a null Token.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
        [global::Microsoft.FSharp.Core.StructAttribute()]
        [global::Microsoft.FSharp.Core.NoEqualityAttribute()]
        [global::Microsoft.FSharp.Core.NoComparisonAttribute()]
        [global::System.Serializable()]
        public struct CodeRun
        {
            /// <summary>
            /// Backs Text. The text is stored exactly as passed, and null is not rejected.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal string text2;
            /// <summary>
            /// Backs Kind, the colour category assigned to this span.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal CodeKind kind;
            /// <summary>
            /// Backs Token. It links the span back to the CodeToken that produced it.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal CodeToken token2;
            /// <summary>
            /// Record field 0, which returns the span's text.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
            public string Text { [global::System.Diagnostics.DebuggerNonUserCodeAttribute()] get {
 return text2; } }

            /// <summary>
            /// Record field 1, which returns the CodeKind given to the constructor.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
            public CodeKind Kind { [global::System.Diagnostics.DebuggerNonUserCodeAttribute()] get {
 return kind; } }

            /// <summary>
            /// Record field 2, which returns the originating token as stored.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
            public CodeToken Token { [global::System.Diagnostics.DebuggerNonUserCodeAttribute()] get {
 return token2; } }

            /// <summary>
            /// Fills the three fields in record order: text, kind, token. DynamicDependency keeps
            /// CodeRun's fields and properties from being trimmed.
            /// </summary>
            [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(((global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields) 
            | (global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties)), typeof(global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeRun))]
            public CodeRun(string text, CodeKind kind, CodeToken token) {
                this.text2 = text;
                this.kind = kind;
                this.token2 = token;
            }

            /// <summary>
            /// Uses the same "%+A" structured formatting as CodeLineTokens, so debug output shows
            /// Text, Kind and Token by name.
            /// </summary>
            public override string ToString() {
                return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeRun, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeRun, string>, Unit, string, string, global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeRun>("%+A")).Invoke(this);
            }
        }

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
        [global::Microsoft.FSharp.Core.StructAttribute()]
        [global::Microsoft.FSharp.Core.NoEqualityAttribute()]
        [global::Microsoft.FSharp.Core.NoComparisonAttribute()]
        [global::System.Serializable()]
        public partial struct FragmentLine
        {
            /// <summary>
            /// Backs StartIndex, the offset at which Text begins. The constructor stores it as
            /// given, with no range check.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal int startIndex;
            /// <summary>
            /// Backs Text for this fragment. It can be null, for example in default(FragmentLine).
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal string text3;
            /// <summary>
            /// Record field 0, which returns the stored start index.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
            public int StartIndex { [global::System.Diagnostics.DebuggerNonUserCodeAttribute()] get {
 return startIndex; } }

            /// <summary>
            /// Record field 1, which returns the fragment's text.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
            public string Text { [global::System.Diagnostics.DebuggerNonUserCodeAttribute()] get {
 return text3; } }

            /// <summary>
            /// Stores both values in record order. For example, new FragmentLine(12, "abc") gives
            /// StartIndex 12 and Text "abc". DynamicDependency keeps this struct's fields and
            /// properties when trimming.
            /// </summary>
            [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(((global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields) 
            | (global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties)), typeof(global::Vallavan.Services.WorkspaceQuery.CodeColoring.FragmentLine))]
            public FragmentLine(int startIndex, string text) {
                this.startIndex = startIndex;
                this.text3 = text;
            }
        }
    }
}

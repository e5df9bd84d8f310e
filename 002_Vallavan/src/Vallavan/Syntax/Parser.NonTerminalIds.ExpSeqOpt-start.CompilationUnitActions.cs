/*
 * Identifies grammar nonterminals by an integer tag and supplies the reduction actions that the
 * FSharp.Text.Parsing table interpreter calls with an IParseState. The nonTerminalId members hand
 * out one stored instance per case and test cases by tag, and they order, hash and compare
 * instances by that tag alone. Each action class is a stateless FSharpFunc with one static
 * instance. Its Invoke reads the right-hand-side values by 1-based position through GetInput,
 * unboxes them and returns the reduced symbol's value, or null when only a side effect on parse
 * state matters. Header actions record the compilation-unit offset before building result tuples,
 * and the accept action ends the parse by throwing.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;

using Microsoft.FSharp.Collections;

using FSharp.Text.Lexing;

using FSharp.Text.Parsing;

namespace Vallavan.Syntax {
  public static partial class Parser {
    public sealed partial class nonTerminalId : global::System.IEquatable<nonTerminalId>, global::System.Collections.IStructuralEquatable, global::System.IComparable<nonTerminalId>, global::System.IComparable, global::System.Collections.IStructuralComparable {
        /// <summary>
        /// True only when Tag is 227. Each Is* property in this class must use the same number as
        /// the CompilationMapping case on its paired static getter, so a case number and its tag
        /// test have to change together.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsNONTERM_NaryExp {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          
          get {
            return this.Tag == 227;
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_ExpSeqOpt {
          // Case number 228 here matches the value IsNONTERM_ExpSeqOpt compares Tag against. The
          // getter reads a stored static field and does not construct anything, so repeated calls
          // return the same reference.
          [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 228)]
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          
          get {
            return global::Vallavan.Syntax.Parser.nonTerminalId._unique_NONTERM_ExpSeqOpt; }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsNONTERM_ExpSeqOpt {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          
          get {
            // Compares against 228, the case number on NONTERM_ExpSeqOpt above, so the instance
            // that getter returns reports true here.
            return this.Tag == 228;
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_ExpSeq {
          // Case 229, the tag IsNONTERM_ExpSeq tests. Because equality and hashing look only at
          // the tag, any instance carrying 229 counts as this case, whether or not it is the
          // stored one.
          [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 229)]
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          
          get {
            return global::Vallavan.Syntax.Parser.nonTerminalId._unique_NONTERM_ExpSeq; }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsNONTERM_ExpSeq {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          
          get {
            return this.Tag == 229;
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_SimpleTypeIdentifier {
          // Case 230. Like every getter in this class, it returns the stored field for its case,
          // and IsNONTERM_SimpleTypeIdentifier tests the same number.
          [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 230)]
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          
          get {
            return global::Vallavan.Syntax.Parser.nonTerminalId._unique_NONTERM_SimpleTypeIdentifier; }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsNONTERM_SimpleTypeIdentifier {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          
          get {
            return this.Tag == 230;
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_PermissionIdentifier {
          // Case 231, paired with IsNONTERM_PermissionIdentifier. Its tag sorts after
          // SimpleTypeIdentifier (230) and before BooleanPropertyIdentifier (232) under CompareTo.
          [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 231)]
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          
          get {
            return global::Vallavan.Syntax.Parser.nonTerminalId._unique_NONTERM_PermissionIdentifier; }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsNONTERM_PermissionIdentifier {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          
          get {
            return this.Tag == 231;
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_BooleanPropertyIdentifier {
          // Case 232, paired with IsNONTERM_BooleanPropertyIdentifier below.
          [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 232)]
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          
          get {
            return global::Vallavan.Syntax.Parser.nonTerminalId._unique_NONTERM_BooleanPropertyIdentifier; }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsNONTERM_BooleanPropertyIdentifier {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          
          get {
            return this.Tag == 232;
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_DeclarationIdentifier {
          // Case 233, paired with IsNONTERM_DeclarationIdentifier below.
          [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 233)]
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          
          get {
            return global::Vallavan.Syntax.Parser.nonTerminalId._unique_NONTERM_DeclarationIdentifier; }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsNONTERM_DeclarationIdentifier {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          
          get {
            return this.Tag == 233;
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_CodeIdentifier {
          // Case 234, paired with IsNONTERM_CodeIdentifier below.
          [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 234)]
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          
          get {
            return global::Vallavan.Syntax.Parser.nonTerminalId._unique_NONTERM_CodeIdentifier; }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsNONTERM_CodeIdentifier {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          
          get {
            return this.Tag == 234;
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_AnyIdentifier {
          // Case 235, paired with IsNONTERM_AnyIdentifier below.
          [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 235)]
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          
          get {
            return global::Vallavan.Syntax.Parser.nonTerminalId._unique_NONTERM_AnyIdentifier; }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsNONTERM_AnyIdentifier {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          
          get {
            return this.Tag == 235;
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_OptionTypeValueIdentifier {
          // Case 236, paired with IsNONTERM_OptionTypeValueIdentifier below.
          [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 236)]
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          
          get {
            return global::Vallavan.Syntax.Parser.nonTerminalId._unique_NONTERM_OptionTypeValueIdentifier; }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsNONTERM_OptionTypeValueIdentifier {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          
          get {
            return this.Tag == 236;
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_start {
          // Case 237 is the highest tag shown, so NONTERM_start sorts after every other case here
          // under CompareTo and hashes to 237.
          [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 237)]
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          
          get {
            return global::Vallavan.Syntax.Parser.nonTerminalId._unique_NONTERM_start; }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsNONTERM_start {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          
          get {
            // Like the other Is* properties, this is a plain integer comparison on _tag with no
            // reference or type check.
            return this.Tag == 237;
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public int Tag {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          
          get {
            return this._tag; }
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal object __DebugDisplay() {
          return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Syntax.Parser.nonTerminalId, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Syntax.Parser.nonTerminalId, string>, global::Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
        }
        public override string ToString() {
          // ToString renders the case through F#'s %+A structured printing, so the text comes from
          // the F# formatter rather than from the tag number.
          return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Syntax.Parser.nonTerminalId, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Syntax.Parser.nonTerminalId, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::Vallavan.Syntax.Parser.nonTerminalId>("%+A")).Invoke(this);
        }
        /// <summary>
        /// Orders instances by tag. Worked example: comparing ExpSeqOpt (228) with
        /// SimpleTypeIdentifier (230) returns 228 - 230 = -2, and reversing them returns 2. The
        /// subtraction stays small because the tags are small positive numbers.
        /// </summary>
        public int CompareTo(global::Vallavan.Syntax.Parser.nonTerminalId obj) {
          // A null argument sorts before any instance, so a present instance compared with null
          // gives 1. When both sides are null, the result is 0.
          if (this != null) {
            if (obj != null) {
              int thisTag = this._tag;
              int otherTag = obj._tag;
              // Equal tags return 0 straight away. Otherwise the sign of the difference carries
              // the order, and its size is the distance between the tags rather than a fixed -1 or
              // 1.
              if (thisTag == otherTag) {
                return 0;
              }
              return thisTag - otherTag;
              }
            return 1;
            }
          // A missing left side against a present argument gives -1, mirroring the 1 returned in
          // the opposite case.
          if (obj != null) {
            return -1;
            }
          return 0;
        }
        /// <summary>
        /// The explicit cast means a non-null argument of another type throws InvalidCastException.
        /// A null argument casts to a null nonTerminalId and compares as less than this instance.
        /// </summary>
        public int CompareTo(object obj) {
          return this.CompareTo((global::Vallavan.Syntax.Parser.nonTerminalId)obj);
        }
        /// <summary>
        /// The structural overload orders by the same tag difference as CompareTo, and comp is
        /// never consulted. As in the object overload, a non-null argument of another type fails at
        /// the cast on the first line.
        /// </summary>
        public int CompareTo(object obj, global::System.Collections.IComparer comp) {
          global::Vallavan.Syntax.Parser.nonTerminalId other = (global::Vallavan.Syntax.Parser.nonTerminalId)obj;
          if (this != null) {
            if ((global::Vallavan.Syntax.Parser.nonTerminalId)obj != null) {
              int thisTag = this._tag;
              int otherTag = other._tag;
              if (thisTag == otherTag) {
                return 0;
              }
              return thisTag - otherTag;
              }
            return 1;
            }
          // Reached only when the left side is absent. A present argument then sorts first, giving
          // -1, and two nulls compare as equal, giving 0.
          if ((global::Vallavan.Syntax.Parser.nonTerminalId)obj != null) {
            return -1;
            }
          return 0;
        }
        /// <summary>
        /// The hash is the tag itself, for example 229 for ExpSeq. This keeps hashing consistent
        /// with Equals, which also compares only tags.
        /// </summary>
        public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
          int result;
          if (this != null) {
            result = this._tag;
            }
          else {
            result = 0;
            }
          return result;
        }
        /// <summary>
        /// Delegates to the structural overload with F#'s generic equality comparer. That overload
        /// ignores the comparer, so the result is still just the tag.
        /// </summary>
        public sealed override int GetHashCode() {
          return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
        }
        /// <summary>
        /// Two instances are equal exactly when their tags match. Null equals only null, and a
        /// present instance never equals null.
        /// </summary>
        public bool Equals(global::Vallavan.Syntax.Parser.nonTerminalId obj, global::System.Collections.IEqualityComparer comp) {
          bool result;
          if (this != null) {
            if (obj != null) {
              int thisTag = this._tag;
              int otherTag = obj._tag;
              result = (thisTag == otherTag);
              }
            else {
              result = false;
              }
            }
          else {
            result = (obj == null);
            }
          return result;
        }
        /// <summary>
        /// The as-cast turns a null argument or one of another type into false rather than an
        /// exception, unlike CompareTo(object), which throws on a wrong type.
        /// </summary>
        public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
          global::Vallavan.Syntax.Parser.nonTerminalId other = obj as global::Vallavan.Syntax.Parser.nonTerminalId;
          bool result;
          if (other != null) {
            result = this.Equals(other, comp);
            }
          else {
            result = false;
            }
          return result;
        }
        /// <summary>
        /// Same rule as the structural overload: equality by tag alone, with null equal only to
        /// null.
        /// </summary>
        public bool Equals(global::Vallavan.Syntax.Parser.nonTerminalId obj) {
          bool result;
          if (this != null) {
            if (obj != null) {
              int thisTag = this._tag;
              int otherTag = obj._tag;
              result = (thisTag == otherTag);
              }
            else {
              result = false;
              }
            }
          else {
            result = (obj == null);
            }
          return result;
        }
        /// <summary>
        /// Overrides object equality with the tag rule, so collections keyed by nonTerminalId treat
        /// any two instances with the same tag as one key.
        /// </summary>
        public sealed override bool Equals(object obj) {
          global::Vallavan.Syntax.Parser.nonTerminalId other = obj as global::Vallavan.Syntax.Parser.nonTerminalId;
          bool result;
          if (other != null) {
            result = this.Equals(other);
            }
          else {
            result = false;
            }
          return result;
        }
        }
      /// <summary>
      /// Reduction action for the accepting rule. Like every action class here, it is a stateless
      /// FSharpFunc from parse state to a boxed value, and a single static instance is shared.
      /// </summary>
      [global::System.Serializable]
      internal sealed class AcceptAction : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object> {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal AcceptAction() {
          }
        public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState) {
          // Position 1 must hold a boxed ParserHelper.ParseResultContainer. UnboxGeneric fails if
          // the symbol there carries a different type.
          global::ParserHelper.ParseResultContainer parseResultContainer = global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<global::ParserHelper.ParseResultContainer>(parseState.GetInput(1));
          // Accept is the parsing library's signal to stop and hand this value back to the caller,
          // so Invoke never returns normally.
          throw new global::FSharp.Text.Parsing.Accept(parseResultContainer);
          }
        internal static readonly global::Vallavan.Syntax.Parser.AcceptAction AcceptActionSingleton = new global::Vallavan.Syntax.Parser.AcceptAction();
        }
      /// <summary>
      /// Returns the AlObject list found at position 3 of the rule and discards the two symbols
      /// before it.
      /// </summary>
      [global::System.Serializable]
      internal sealed class ThirdListSelector : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object> {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal ThirdListSelector() {
          }
        public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState) {
          // Positions 1 and 2 are cast to Unit, so those symbols must carry unit values. Only
          // their type is checked, and neither contributes to the result.
          _ = (global::Microsoft.FSharp.Core.Unit)parseState.GetInput(1);
          _ = (global::Microsoft.FSharp.Core.Unit)parseState.GetInput(2);
          // The list passes through unchanged, so its order is whatever the list actions below
          // built.
          global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.AlObject> objects = global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.AlObject>>(parseState.GetInput(3));
          return objects;
          }
        internal static readonly global::Vallavan.Syntax.Parser.ThirdListSelector ThirdListSelectorSingleton = new global::Vallavan.Syntax.Parser.ThirdListSelector();
        }
      /// <summary>
      /// Same as ThirdListSelector but with one leading unit symbol, so the list sits at position
      /// 2.
      /// </summary>
      [global::System.Serializable]
      internal sealed class SecondListSelector : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object> {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal SecondListSelector() {
          }
        public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState) {
          _ = (global::Microsoft.FSharp.Core.Unit)parseState.GetInput(1);
          global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.AlObject> objects = global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.AlObject>>(parseState.GetInput(2));
          return objects;
          }
        internal static readonly global::Vallavan.Syntax.Parser.SecondListSelector SecondListSelectorSingleton = new global::Vallavan.Syntax.Parser.SecondListSelector();
        }
      /// <summary>
      /// Used where the object list is the first symbol, returning it as the reduced value
      /// unchanged.
      /// </summary>
      [global::System.Serializable]
      internal sealed class FirstListSelector : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object> {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal FirstListSelector() {
          }
        public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState) {
          global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.AlObject> objects = global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.AlObject>>(parseState.GetInput(1));
          return objects;
          }
        internal static readonly global::Vallavan.Syntax.Parser.FirstListSelector FirstListSelectorSingleton = new global::Vallavan.Syntax.Parser.FirstListSelector();
        }
      /// <summary>
      /// Runs only for its side effect: it passes the dotted name parts to ParserHelper, which
      /// records the namespace in the parse state.
      /// </summary>
      [global::System.Serializable]
      internal sealed class NamespaceDeclarationAction : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object> {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal NamespaceDeclarationAction() {
          }
        public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState) {
          // Position 1 is the keyword token's string. It is read and cast but does not feed the
          // result, and the cast throws if that symbol is not a string.
          string keyword = (string)parseState.GetInput(1);
          global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Identifier> nameParts = global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Identifier>>(parseState.GetInput(2));
          global::ParserHelper.SetNamespaceDeclaration(nameParts, parseState);
          // Null is the value of the reduced symbol, since the namespace now lives in state held
          // through parseState rather than on the parse stack.
          return null;
          }
        internal static readonly global::Vallavan.Syntax.Parser.NamespaceDeclarationAction NamespaceDeclarationSingleton = new global::Vallavan.Syntax.Parser.NamespaceDeclarationAction();
        }
      /// <summary>
      /// Mirrors NamespaceDeclarationAction, but hands the name parts to
      /// ParserHelper.AddUsingDirective, so each reduction of this rule adds one using directive
      /// through the parse state.
      /// </summary>
      [global::System.Serializable]
      internal sealed class UsingDirectiveAction : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object> {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal UsingDirectiveAction() {
          }
        public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState) {
          string keyword = (string)parseState.GetInput(1);
          global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Identifier> nameParts = global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Identifier>>(parseState.GetInput(2));
          global::ParserHelper.AddUsingDirective(nameParts, parseState);
          // As with the namespace action, the directive itself is not returned, and the rule
          // yields null.
          return null;
          }
        internal static readonly global::Vallavan.Syntax.Parser.UsingDirectiveAction UsingDirectiveSingleton = new global::Vallavan.Syntax.Parser.UsingDirectiveAction();
        }
      /// <summary>
      /// Shared action for rules whose semantic value is never used. It ignores the parse state
      /// entirely and yields null.
      /// </summary>
      [global::System.Serializable]
      internal sealed class NullAction : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object> {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal NullAction() {
          }
        public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState) {
          return null;
          }
        internal static readonly global::Vallavan.Syntax.Parser.NullAction NullSingleton = new global::Vallavan.Syntax.Parser.NullAction();
        }
      /// <summary>
      /// Checks that both right-hand symbols carry Unit values and then yields null, for rules made
      /// of two unit-valued symbols.
      /// </summary>
      [global::System.Serializable]
      internal sealed class UnitPairNullAction : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object> {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal UnitPairNullAction() {
          }
        public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState) {
          _ = (global::Microsoft.FSharp.Core.Unit)parseState.GetInput(1);
          _ = (global::Microsoft.FSharp.Core.Unit)parseState.GetInput(2);
          return null;
          }
        internal static readonly global::Vallavan.Syntax.Parser.UnitPairNullAction UnitPairNullSingleton = new global::Vallavan.Syntax.Parser.UnitPairNullAction();
        }
      /// <summary>
      /// Base case of the object list. Reducing an empty right-hand side yields the empty AlObject
      /// list that ObjectListConsAction then extends.
      /// </summary>
      [global::System.Serializable]
      internal sealed class EmptyObjectListAction : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object> {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal EmptyObjectListAction() {
          }
        public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState) {
          return global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.AlObject>.Empty;
          }
        internal static readonly global::Vallavan.Syntax.Parser.EmptyObjectListAction EmptyObjectListSingleton = new global::Vallavan.Syntax.Parser.EmptyObjectListAction();
        }
      /// <summary>
      /// Builds the object list from a rule where an object precedes the rest of the list. Worked
      /// example: for objects A B C, the empty list is reduced first, then C, B and A are prepended
      /// in turn, giving [C], [B; C] and [A; B; C]. Source order is preserved without any reversal.
      /// </summary>
      [global::System.Serializable]
      internal sealed class ObjectListConsAction : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object> {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal ObjectListConsAction() {
          }
        public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState) {
          global::Vallavan.Syntax.AlObject alObject = global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<global::Vallavan.Syntax.AlObject>(parseState.GetInput(1));
          global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.AlObject> objects = global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.AlObject>>(parseState.GetInput(2));
          // Cons prepends in constant time and shares the existing tail list rather than copying
          // it.
          return global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.AlObject>.Cons(alObject, objects);
          }
        internal static readonly global::Vallavan.Syntax.Parser.ObjectListConsAction ObjectListConsSingleton = new global::Vallavan.Syntax.Parser.ObjectListConsAction();
        }
      /// <summary>
      /// Action for an object header of keyword, integer id and identifier. It returns a tuple of
      /// id, identifier and source position, and the keyword string is dropped.
      /// </summary>
      [global::System.Serializable]
      internal sealed class IdentifierTupleAction : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object> {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal IdentifierTupleAction() {
          }
        public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState) {
          string keyword = (string)parseState.GetInput(1);
          // The (int) cast unboxes, so the symbol at position 2 must be a boxed int exactly. Any
          // other numeric type throws here.
          int objectId = (int)parseState.GetInput(2);
          global::Vallavan.Syntax.Identifier identifier = (global::Vallavan.Syntax.Identifier)parseState.GetInput(3);
          // Each header action in this file updates the compilation-unit offset through
          // ParserHelper before it reads a position, and the same order is kept in all four.
          global::ParserHelper.SetCompilationUnitOffset(parseState);
          // The position is taken from token 1, the keyword, so the tuple's position marks where
          // the header starts rather than where the identifier is.
          global::Vallavan.Syntax.Position position = global::ParserHelper.TokenPosition.OfAbsolute(1, "FirstTokenAbsolute", parseState);
          // Result layout is (objectId, identifier, position). Code that consumes this symbol's
          // value must unbox this exact Tuple type.
          return new global::System.Tuple<int, global::Vallavan.Syntax.Identifier, global::Vallavan.Syntax.Position>(objectId, identifier, position);
          }
        internal static readonly global::Vallavan.Syntax.Parser.IdentifierTupleAction IdentifierTupleSingleton = new global::Vallavan.Syntax.Parser.IdentifierTupleAction();
        }
      /// <summary>
      /// Header action for keyword, id, identifier, second keyword and reference. Both keywords are
      /// read but not returned, and the result is a four-item tuple.
      /// </summary>
      [global::System.Serializable]
      internal sealed class ReferenceTupleAction : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object> {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal ReferenceTupleAction() {
          }
        public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState) {
          string keyword = (string)parseState.GetInput(1);
          int objectId = (int)parseState.GetInput(2);
          global::Vallavan.Syntax.Identifier identifier = (global::Vallavan.Syntax.Identifier)parseState.GetInput(3);
          string secondKeyword = (string)parseState.GetInput(4);
          // Position 5 holds the Reference, which lands third in the tuple, between the identifier
          // and the position.
          global::Vallavan.Syntax.Reference reference = (global::Vallavan.Syntax.Reference)parseState.GetInput(5);
          global::ParserHelper.SetCompilationUnitOffset(parseState);
          global::Vallavan.Syntax.Position position = global::ParserHelper.TokenPosition.OfAbsolute(1, "FirstTokenAbsolute", parseState);
          // Result layout is (objectId, identifier, reference, position), with the position again
          // taken from the first keyword.
          return new global::System.Tuple<int, global::Vallavan.Syntax.Identifier, global::Vallavan.Syntax.Reference, global::Vallavan.Syntax.Position>(objectId, identifier, reference, position);
          }
        internal static readonly global::Vallavan.Syntax.Parser.ReferenceTupleAction ReferenceTupleSingleton = new global::Vallavan.Syntax.Parser.ReferenceTupleAction();
        }
      /// <summary>
      /// Like IdentifierTupleAction, but it adds the ObjectReference list found at position 4. That
      /// list may be the empty one from EmptyObjectReferenceListAction.
      /// </summary>
      [global::System.Serializable]
      internal sealed class ObjectReferenceListTupleAction : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object> {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal ObjectReferenceListTupleAction() {
          }
        public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState) {
          string keyword = (string)parseState.GetInput(1);
          int objectId = (int)parseState.GetInput(2);
          global::Vallavan.Syntax.Identifier identifier = (global::Vallavan.Syntax.Identifier)parseState.GetInput(3);
          // UnboxGeneric needs an FSharpList of ObjectReference here, so the rule's fourth symbol
          // must be built by actions producing that exact list type.
          global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.ObjectReference> references = global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.ObjectReference>>(parseState.GetInput(4));
          global::ParserHelper.SetCompilationUnitOffset(parseState);
          global::Vallavan.Syntax.Position position = global::ParserHelper.TokenPosition.OfAbsolute(1, "FirstTokenAbsolute", parseState);
          return new global::System.Tuple<int, global::Vallavan.Syntax.Identifier, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.ObjectReference>, global::Vallavan.Syntax.Position>(objectId, identifier, references, position);
          }
        internal static readonly global::Vallavan.Syntax.Parser.ObjectReferenceListTupleAction ObjectReferenceListTupleSingleton = new global::Vallavan.Syntax.Parser.ObjectReferenceListTupleAction();
        }
      /// <summary>
      /// Header action without an integer id: keyword, identifier, then reference list. This shifts
      /// the identifier to position 2 and the list to position 3.
      /// </summary>
      [global::System.Serializable]
      internal sealed class IdentifierReferenceListAction : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object> {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal IdentifierReferenceListAction() {
          }
        public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState) {
          string keyword = (string)parseState.GetInput(1);
          global::Vallavan.Syntax.Identifier identifier = (global::Vallavan.Syntax.Identifier)parseState.GetInput(2);
          global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.ObjectReference> references = global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.ObjectReference>>(parseState.GetInput(3));
          global::ParserHelper.SetCompilationUnitOffset(parseState);
          global::Vallavan.Syntax.Position position = global::ParserHelper.TokenPosition.OfAbsolute(1, "FirstTokenAbsolute", parseState);
          // Result layout is (identifier, references, position), with no id field. Its consumers
          // therefore unbox a different Tuple type than ObjectReferenceListTupleAction's.
          return new global::System.Tuple<global::Vallavan.Syntax.Identifier, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.ObjectReference>, global::Vallavan.Syntax.Position>(identifier, references, position);
          }
        internal static readonly global::Vallavan.Syntax.Parser.IdentifierReferenceListAction IdentifierReferenceListSingleton = new global::Vallavan.Syntax.Parser.IdentifierReferenceListAction();
        }
      /// <summary>
      /// Supplies the empty ObjectReference list when a header has no references, so the list
      /// actions above always receive a list and never null.
      /// </summary>
      [global::System.Serializable]
      internal sealed class EmptyObjectReferenceListAction : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object> {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal EmptyObjectReferenceListAction() {
          }
        public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState) {
          return global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.ObjectReference>.Empty;
          }
        internal static readonly global::Vallavan.Syntax.Parser.EmptyObjectReferenceListAction EmptyObjectReferenceListSingleton = new global::Vallavan.Syntax.Parser.EmptyObjectReferenceListAction();
        }
      /// <summary>
      /// Unlike the parser actions, this function maps a Reference directly to an ObjectReference
      /// and never touches parse state.
      /// </summary>
      [global::System.Serializable]
      internal sealed class ObjectReferenceFactory : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Syntax.Reference, global::Vallavan.Syntax.ObjectReference> {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal ObjectReferenceFactory() {
          }
        public override global::Vallavan.Syntax.ObjectReference Invoke(global::Vallavan.Syntax.Reference reference) {
          // The object type is fixed at Interface, so every reference mapped through this function
          // is tagged Interface, whatever it names.
          return new global::Vallavan.Syntax.ObjectReference(global::Vallavan.Syntax.ObjectType.Interface, reference);
          }
        internal static readonly global::Vallavan.Syntax.Parser.ObjectReferenceFactory ObjectReferenceFactorySingleton = new global::Vallavan.Syntax.Parser.ObjectReferenceFactory();
        }
      }
    }

using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax
{
  public static partial class Parser
  {
    public sealed partial class nonTerminalId : IEquatable<nonTerminalId>, System.Collections.IStructuralEquatable, IComparable<nonTerminalId>, IComparable, System.Collections.IStructuralComparable
    {
      /// <summary>
      /// Checks if this instance describes the <c>DeclarationIdentifierCommaList</c> nonterminal.
      /// </summary>
      /// <value><c>true</c> if this object is the <c>DeclarationIdentifierCommaList</c> nonterminal.</value>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsNONTERM_DeclarationIdentifierCommaList { [DebuggerNonUserCode] get => Tag == 126; }

      /// <summary>
      /// Checks if this instance describes the <c>MemberVariableDeclarations</c> nonterminal.
      /// </summary>
      /// <value><c>true</c> if this object is the <c>MemberVariableDeclarations</c> nonterminal.</value>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsNONTERM_MemberVariableDeclarations { [DebuggerNonUserCode] get => Tag == 127; }

      /// <summary>Gets an instance of this object describing the <c>MemberVariableDeclarations</c> nonterminal.</summary>
      ///
      /// <value>An instance of this object describing the <c>MemberVariableDeclarations</c> nonterminal.</value>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static nonTerminalId NONTERM_MemberVariableDeclarations { [CompilationMapping(SourceConstructFlags.UnionCase, 127)][DebuggerNonUserCode] get => _unique_NONTERM_MemberVariableDeclarations; }

      /// <summary>
      /// Checks if this instance describes the <c>MemberVariableDeclSeq</c> nonterminal.
      /// </summary>
      /// <value><c>true</c> if this object is the <c>MemberVariableDeclSeq</c> nonterminal.</value>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsNONTERM_MemberVariableDeclSeq { [DebuggerNonUserCode] get => Tag == 128; }

      /// <summary>Gets an instance of this object describing the <c>MemberVariableDeclSeq</c> nonterminal.</summary>
      ///
      /// <value>An instance of this object describing the <c>MemberVariableDeclSeq</c> nonterminal.</value>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static nonTerminalId NONTERM_MemberVariableDeclSeq { [CompilationMapping(SourceConstructFlags.UnionCase, 128)][DebuggerNonUserCode] get => _unique_NONTERM_MemberVariableDeclSeq; }

      /// <summary>
      /// Checks if this instance describes the <c>MemberVariableDecl</c> nonterminal.
      /// </summary>
      /// <value><c>true</c> if this object is the <c>MemberVariableDecl</c> nonterminal.</value>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsNONTERM_MemberVariableDecl { [DebuggerNonUserCode] get => Tag == 129; }

      /// <summary>Gets an instance of this object describing the <c>MemberVariableDecl</c> nonterminal.</summary>
      ///
      /// <value>An instance of this object describing the <c>MemberVariableDecl</c> nonterminal.</value>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static nonTerminalId NONTERM_MemberVariableDecl { [CompilationMapping(SourceConstructFlags.UnionCase, 129)][DebuggerNonUserCode] get => _unique_NONTERM_MemberVariableDecl; }

      /// <summary>
      /// Checks if this instance describes the <c>Procedure</c> nonterminal.
      /// </summary>
      /// <value><c>true</c> if this object is the <c>Procedure</c> nonterminal.</value>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsNONTERM_Procedure { [DebuggerNonUserCode] get => Tag == 130; }

      /// <summary>Gets an instance of this object describing the <c>Procedure</c> nonterminal.</summary>
      ///
      /// <value>An instance of this object describing the <c>Procedure</c> nonterminal.</value>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static nonTerminalId NONTERM_Procedure { [CompilationMapping(SourceConstructFlags.UnionCase, 130)][DebuggerNonUserCode] get => _unique_NONTERM_Procedure; }

      /// <summary>
      /// Checks if this instance describes the <c>SemicolonOpt</c> nonterminal.
      /// </summary>
      /// <value><c>true</c> if this object is the <c>SemicolonOpt</c> nonterminal.</value>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsNONTERM_SemicolonOpt { [DebuggerNonUserCode] get => Tag == 131; }

      /// <summary>Gets an instance of this object describing the <c>SemicolonOpt</c> nonterminal.</summary>
      ///
      /// <value>An instance of this object describing the <c>SemicolonOpt</c> nonterminal.</value>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static nonTerminalId NONTERM_SemicolonOpt { [CompilationMapping(SourceConstructFlags.UnionCase, 131)][DebuggerNonUserCode] get => _unique_NONTERM_SemicolonOpt; }

      /// <summary>
      /// Checks if this instance describes the <c>ProcedureHeader</c> nonterminal.
      /// </summary>
      /// <value><c>true</c> if this object is the <c>ProcedureHeader</c> nonterminal.</value>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsNONTERM_ProcedureHeader { [DebuggerNonUserCode] get => Tag == 132; }

      /// <summary>Gets an instance of this object describing the <c>ProcedureHeader</c> nonterminal.</summary>
      ///
      /// <value>An instance of this object describing the <c>ProcedureHeader</c> nonterminal.</value>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static nonTerminalId NONTERM_ProcedureHeader { [CompilationMapping(SourceConstructFlags.UnionCase, 132)][DebuggerNonUserCode] get => _unique_NONTERM_ProcedureHeader; }

      /// <summary>
      /// Checks if this instance describes the <c>Event</c> nonterminal.
      /// </summary>
      /// <value><c>true</c> if this object is the <c>Event</c> nonterminal.</value>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsNONTERM_Event { [DebuggerNonUserCode] get => Tag == 133; }

      /// <summary>Gets an instance of this object describing the <c>Event</c> nonterminal.</summary>
      ///
      /// <value>An instance of this object describing the <c>Event</c> nonterminal.</value>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static nonTerminalId NONTERM_Event { [CompilationMapping(SourceConstructFlags.UnionCase, 133)][DebuggerNonUserCode] get => _unique_NONTERM_Event; }

      /// <summary>
      /// Checks if this instance describes the <c>EventHeader</c> nonterminal.
      /// </summary>
      /// <value><c>true</c> if this object is the <c>EventHeader</c> nonterminal.</value>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsNONTERM_EventHeader { [DebuggerNonUserCode] get => Tag == 134; }

      /// <summary>Gets an instance of this object describing the <c>EventHeader</c> nonterminal.</summary>
      ///
      /// <value>An instance of this object describing the <c>EventHeader</c> nonterminal.</value>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static nonTerminalId NONTERM_EventHeader { [CompilationMapping(SourceConstructFlags.UnionCase, 134)][DebuggerNonUserCode] get => _unique_NONTERM_EventHeader; }

      /// <summary>
      /// Checks if this instance describes the <c>Annotations</c> nonterminal.
      /// </summary>
      /// <value><c>true</c> if this object is the <c>Annotations</c> nonterminal.</value>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsNONTERM_Annotations { [DebuggerNonUserCode] get => Tag == 135; }

      /// <summary>Gets an instance of this object describing the <c>Annotations</c> nonterminal.</summary>
      ///
      /// <value>An instance of this object describing the <c>Annotations</c> nonterminal.</value>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static nonTerminalId NONTERM_Annotations { [CompilationMapping(SourceConstructFlags.UnionCase, 135)][DebuggerNonUserCode] get => _unique_NONTERM_Annotations; }

      /// <summary>
      /// Checks if this instance describes the <c>Annotation</c> nonterminal.
      /// </summary>
      /// <value><c>true</c> if this object is the <c>Annotation</c> nonterminal.</value>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsNONTERM_Annotation { [DebuggerNonUserCode] get => Tag == 136; }

      /// <summary>Gets an instance of this object describing the <c>Annotation</c> nonterminal.</summary>
      ///
      /// <value>An instance of this object describing the <c>Annotation</c> nonterminal.</value>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static nonTerminalId NONTERM_Annotation { [CompilationMapping(SourceConstructFlags.UnionCase, 136)][DebuggerNonUserCode] get => _unique_NONTERM_Annotation; }

      /// <summary>
      /// Checks if this instance describes the <c>SimpleAnnotation</c> nonterminal.
      /// </summary>
      /// <value><c>true</c> if this object is the <c>SimpleAnnotation</c> nonterminal.</value>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsNONTERM_SimpleAnnotation { [DebuggerNonUserCode] get => Tag == 137; }

      /// <summary>Gets an instance of this object describing the <c>SimpleAnnotation</c> nonterminal.</summary>
      ///
      /// <value>An instance of this object describing the <c>SimpleAnnotation</c> nonterminal.</value>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static nonTerminalId NONTERM_SimpleAnnotation { [CompilationMapping(SourceConstructFlags.UnionCase, 137)][DebuggerNonUserCode] get => _unique_NONTERM_SimpleAnnotation; }

      /// <summary>
      /// Checks if this instance describes the <c>ComplexAnnotation</c> nonterminal.
      /// </summary>
      /// <value><c>true</c> if this object is the <c>ComplexAnnotation</c> nonterminal.</value>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsNONTERM_ComplexAnnotation { [DebuggerNonUserCode] get => Tag == 138; }

      /// <summary>Gets an instance of this object describing the <c>ComplexAnnotation</c> nonterminal.</summary>
      ///
      /// <value>An instance of this object describing the <c>ComplexAnnotation</c> nonterminal.</value>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static nonTerminalId NONTERM_ComplexAnnotation { [CompilationMapping(SourceConstructFlags.UnionCase, 138)][DebuggerNonUserCode] get => _unique_NONTERM_ComplexAnnotation; }

      /// <summary>
      /// Checks if this instance describes the <c>ProcedureScope</c> nonterminal.
      /// </summary>
      /// <value><c>true</c> if this object is the <c>ProcedureScope</c> nonterminal.</value>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsNONTERM_ProcedureScope { [DebuggerNonUserCode] get => Tag == 139; }

      /// <summary>Gets an instance of this object describing the <c>ProcedureScope</c> nonterminal.</summary>
      ///
      /// <value>An instance of this object describing the <c>ProcedureScope</c> nonterminal.</value>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static nonTerminalId NONTERM_ProcedureScope { [CompilationMapping(SourceConstructFlags.UnionCase, 139)][DebuggerNonUserCode] get => _unique_NONTERM_ProcedureScope; }

      /// <summary>
      /// Checks if this instance describes the <c>Triggers</c> nonterminal.
      /// </summary>
      /// <value><c>true</c> if this object is the <c>Triggers</c> nonterminal.</value>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsNONTERM_Triggers { [DebuggerNonUserCode] get => Tag == 140; }

      /// <summary>Gets an instance of this object describing the <c>Triggers</c> nonterminal.</summary>
      ///
      /// <value>An instance of this object describing the <c>Triggers</c> nonterminal.</value>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static nonTerminalId NONTERM_Triggers { [CompilationMapping(SourceConstructFlags.UnionCase, 140)][DebuggerNonUserCode] get => _unique_NONTERM_Triggers; }

      /// <summary>
      /// Checks if this instance describes the <c>Trigger</c> nonterminal.
      /// </summary>
      /// <value><c>true</c> if this object is the <c>Trigger</c> nonterminal.</value>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsNONTERM_Trigger { [DebuggerNonUserCode] get => Tag == 141; }

      /// <summary>Gets an instance of this object describing the <c>Trigger</c> nonterminal.</summary>
      ///
      /// <value>An instance of this object describing the <c>Trigger</c> nonterminal.</value>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static nonTerminalId NONTERM_Trigger { [CompilationMapping(SourceConstructFlags.UnionCase, 141)][DebuggerNonUserCode] get => _unique_NONTERM_Trigger; }

      /// <summary>
      /// Checks if this instance describes the <c>ProcedureBody</c> nonterminal.
      /// </summary>
      /// <value><c>true</c> if this object is the <c>ProcedureBody</c> nonterminal.</value>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsNONTERM_ProcedureBody { [DebuggerNonUserCode] get => Tag == 142; }

      /// <summary>Gets an instance of this object describing the <c>ProcedureBody</c> nonterminal.</summary>
      ///
      /// <value>An instance of this object describing the <c>ProcedureBody</c> nonterminal.</value>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static nonTerminalId NONTERM_ProcedureBody { [CompilationMapping(SourceConstructFlags.UnionCase, 142)][DebuggerNonUserCode] get => _unique_NONTERM_ProcedureBody; }

      /// <summary>
      /// Checks if this instance describes the <c>ProcedureBodyOpt</c> nonterminal.
      /// </summary>
      /// <value><c>true</c> if this object is the <c>ProcedureBodyOpt</c> nonterminal.</value>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsNONTERM_ProcedureBodyOpt { [DebuggerNonUserCode] get => Tag == 143; }

      /// <summary>Gets an instance of this object describing the <c>ProcedureBodyOpt</c> nonterminal.</summary>
      ///
      /// <value>An instance of this object describing the <c>ProcedureBodyOpt</c> nonterminal.</value>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static nonTerminalId NONTERM_ProcedureBodyOpt { [CompilationMapping(SourceConstructFlags.UnionCase, 143)][DebuggerNonUserCode] get => _unique_NONTERM_ProcedureBodyOpt; }

      /// <summary>
      /// Checks if this instance describes the <c>LocalVariableDeclarationsOpt</c> nonterminal.
      /// </summary>
      /// <value><c>true</c> if this object is the <c>LocalVariableDeclarationsOpt</c> nonterminal.</value>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsNONTERM_LocalVariableDeclarationsOpt { [DebuggerNonUserCode] get => Tag == 144; }

      /// <summary>Gets an instance of this object describing the <c>LocalVariableDeclarationsOpt</c> nonterminal.</summary>
      ///
      /// <value>An instance of this object describing the <c>LocalVariableDeclarationsOpt</c> nonterminal.</value>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static nonTerminalId NONTERM_LocalVariableDeclarationsOpt { [CompilationMapping(SourceConstructFlags.UnionCase, 144)][DebuggerNonUserCode] get => _unique_NONTERM_LocalVariableDeclarationsOpt; }

      /// <summary>
      /// Checks if this instance describes the <c>LocalVariableDeclarations</c> nonterminal.
      /// </summary>
      /// <value><c>true</c> if this object is the <c>LocalVariableDeclarations</c> nonterminal.</value>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsNONTERM_LocalVariableDeclarations { [DebuggerNonUserCode] get => Tag == 145; }

      /// <summary>Gets an instance of this object describing the <c>LocalVariableDeclarations</c> nonterminal.</summary>
      ///
      /// <value>An instance of this object describing the <c>LocalVariableDeclarations</c> nonterminal.</value>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static nonTerminalId NONTERM_LocalVariableDeclarations { [CompilationMapping(SourceConstructFlags.UnionCase, 145)][DebuggerNonUserCode] get => _unique_NONTERM_LocalVariableDeclarations; }

      /// <summary>
      /// Checks if this instance describes the <c>LocalVariableDeclSeq</c> nonterminal.
      /// </summary>
      /// <value><c>true</c> if this object is the <c>LocalVariableDeclSeq</c> nonterminal.</value>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsNONTERM_LocalVariableDeclSeq { [DebuggerNonUserCode] get => Tag == 146; }

      /// <summary>Gets an instance of this object describing the <c>LocalVariableDeclSeq</c> nonterminal.</summary>
      ///
      /// <value>An instance of this object describing the <c>LocalVariableDeclSeq</c> nonterminal.</value>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static nonTerminalId NONTERM_LocalVariableDeclSeq { [CompilationMapping(SourceConstructFlags.UnionCase, 146)][DebuggerNonUserCode] get => _unique_NONTERM_LocalVariableDeclSeq; }

      /// <summary>
      /// Checks if this instance describes the <c>LocalVariableDecl</c> nonterminal.
      /// </summary>
      /// <value><c>true</c> if this object is the <c>LocalVariableDecl</c> nonterminal.</value>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsNONTERM_LocalVariableDecl { [DebuggerNonUserCode] get => Tag == 147; }

      /// <summary>Gets an instance of this object describing the <c>LocalVariableDecl</c> nonterminal.</summary>
      ///
      /// <value>An instance of this object describing the <c>LocalVariableDecl</c> nonterminal.</value>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static nonTerminalId NONTERM_LocalVariableDecl { [CompilationMapping(SourceConstructFlags.UnionCase, 147)][DebuggerNonUserCode] get => _unique_NONTERM_LocalVariableDecl; }

      /// <summary>
      /// Checks if this instance describes the <c>ParameterDeclSeq</c> nonterminal.
      /// </summary>
      /// <value><c>true</c> if this object is the <c>ParameterDeclSeq</c> nonterminal.</value>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsNONTERM_ParameterDeclSeq { [DebuggerNonUserCode] get => Tag == 148; }

      /// <summary>Gets an instance of this object describing the <c>ParameterDeclSeq</c> nonterminal.</summary>
      ///
      /// <value>An instance of this object describing the <c>ParameterDeclSeq</c> nonterminal.</value>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static nonTerminalId NONTERM_ParameterDeclSeq { [CompilationMapping(SourceConstructFlags.UnionCase, 148)][DebuggerNonUserCode] get => _unique_NONTERM_ParameterDeclSeq; }

      /// <summary>
      /// Checks if this instance describes the <c>ParameterEvaluationDeclarationIdentifierCommaList</c> nonterminal.
      /// </summary>
      /// <value><c>true</c> if this object is the <c>ParameterEvaluationDeclarationIdentifierCommaList</c> nonterminal.</value>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsNONTERM_ParameterEvaluationDeclarationIdentifierCommaList { [DebuggerNonUserCode] get => Tag == 149; }

      /// <summary>Gets an instance of this object describing the <c>ParameterEvaluationDeclarationIdentifierCommaList</c> nonterminal.</summary>
      ///
      /// <value>An instance of this object describing the <c>ParameterEvaluationDeclarationIdentifierCommaList</c> nonterminal.</value>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static nonTerminalId NONTERM_ParameterEvaluationDeclarationIdentifierCommaList { [CompilationMapping(SourceConstructFlags.UnionCase, 149)][DebuggerNonUserCode] get => _unique_NONTERM_ParameterEvaluationDeclarationIdentifierCommaList; }

      /// <summary>
      /// Checks if this instance describes the <c>ParameterDecl</c> nonterminal.
      /// </summary>
      /// <value><c>true</c> if this object is the <c>ParameterDecl</c> nonterminal.</value>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsNONTERM_ParameterDecl { [DebuggerNonUserCode] get => Tag == 150; }

      /// <summary>Gets an instance of this object describing the <c>ParameterDecl</c> nonterminal.</summary>
      ///
      /// <value>An instance of this object describing the <c>ParameterDecl</c> nonterminal.</value>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static nonTerminalId NONTERM_ParameterDecl { [CompilationMapping(SourceConstructFlags.UnionCase, 150)][DebuggerNonUserCode] get => _unique_NONTERM_ParameterDecl; }

      /// <summary>
      /// Checks if this instance describes the <c>ParameterEvaluation</c> nonterminal.
      /// </summary>
      /// <value><c>true</c> if this object is the <c>ParameterEvaluation</c> nonterminal.</value>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsNONTERM_ParameterEvaluation { [DebuggerNonUserCode] get => Tag == 151; }

      /// <summary>Gets an instance of this object describing the <c>ParameterEvaluation</c> nonterminal.</summary>
      ///
      /// <value>An instance of this object describing the <c>ParameterEvaluation</c> nonterminal.</value>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static nonTerminalId NONTERM_ParameterEvaluation { [CompilationMapping(SourceConstructFlags.UnionCase, 151)][DebuggerNonUserCode] get => _unique_NONTERM_ParameterEvaluation; }
    }
  }
}

namespace Vallavan.Syntax;

public static partial class Parser
{
  /// <summary>
  /// Reduces a complete procedure from symbol 1, the six-element head tuple that
  /// ProcedureHeadBuilder returns, and symbol 3, an optional body; symbol 2 is read only as a unit
  /// value and dropped. Both kept values go whole to the ParserHelper.Procedure constructor without
  /// being taken apart here.
  /// </summary>
  [global::System.Serializable]
  internal sealed class ProcedureBuilder : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
  {
    /// <summary>
    /// Internal and empty: the action needs no setup, since Invoke depends only on the parse state
    /// it is handed.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal ProcedureBuilder()
    {
    }
    
    public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
    {
      // The tuple type must match ProcedureHeadBuilder's result element by element (annotations,
      // scope, name, parameters, optional return type, positions); any other shape makes the unbox
      // fail with an exception.
      global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<Annotation>, ProcedureScope, Identifier, ParameterDeclaration, global::Microsoft.FSharp.Core.FSharpOption<ReturnType>, global::System.Collections.Immutable.ImmutableArray<Position>> arg1_1004 = global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<Annotation>, ProcedureScope, Identifier, ParameterDeclaration, global::Microsoft.FSharp.Core.FSharpOption<ReturnType>, global::System.Collections.Immutable.ImmutableArray<Position>>>(parseState.GetInput(1));
      // Symbol 2 carries unit, so the cast only checks the slot; the F# unit value is null at
      // runtime, which the cast lets through, while a value of another type would throw.
      _ = (global::Microsoft.FSharp.Core.Unit) parseState.GetInput(2);
      // A null here is the F# runtime form of None, so a procedure without a body reaches
      // Procedure as None; a body arrives through SomeProcedureBodyOption as Some of the tuple
      // ProcedureBodyBuilder returns.
      global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::Microsoft.FSharp.Core.FSharpOption<VariableDeclarations>, Statement, global::System.Collections.Immutable.ImmutableArray<Position>>> arg3_1004 = (global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::Microsoft.FSharp.Core.FSharpOption<VariableDeclarations>, Statement, global::System.Collections.Immutable.ImmutableArray<Position>>>) parseState.GetInput(3);
      return (object) new global::ParserHelper.Procedure(arg1_1004, arg3_1004);
    }
    
    /// <summary>
    /// The action keeps no instance state, so this one shared instance can be handed to the parser
    /// for every reduction of its rule.
    /// </summary>
    internal static readonly ProcedureBuilder ProcedureBuilderInstance = new ProcedureBuilder();
  }
  
  /// <summary>
  /// Returns null for its rule without reading the parse state. Where the rule's value is read as
  /// an FSharpOption, null is how F# represents None, and where it is read as unit, null is the
  /// unit value; either way no node is built.
  /// </summary>
  [global::System.Serializable]
  internal sealed class NullOptionalProcedureRule : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal NullOptionalProcedureRule()
    {
    }
    
    public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
    {
      return (object) null;
    }
    
    internal static readonly NullOptionalProcedureRule NullOptionalProcedureRuleInstance = new NullOptionalProcedureRule();
  }
  
  /// <summary>
  /// Behaves exactly like NullOptionalProcedureRule: it ignores the parse state and yields null,
  /// which a reader expecting an FSharpOption sees as None.
  /// </summary>
  [global::System.Serializable]
  internal sealed class NullOptionalEventRule : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal NullOptionalEventRule()
    {
    }
    
    public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
    {
      return (object) null;
    }
    
    internal static readonly NullOptionalEventRule NullOptionalEventRuleInstance = new NullOptionalEventRule();
  }
  
  /// <summary>
  /// Builds the procedure head tuple from a rule whose symbols are annotations (1), scope (2), the
  /// procedure keyword (3), the name (4), an opening parenthesis (5), parameters (6), a closing
  /// parenthesis (7) and an optional return type (8). The keyword and parentheses are not stored as
  /// values; only their positions survive, so the tuple carries five parsed values plus one
  /// position array.
  /// </summary>
  [global::System.Serializable]
  internal sealed class ProcedureHeadBuilder : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal ProcedureHeadBuilder()
    {
    }
    
    public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
    {
      global::Microsoft.FSharp.Collections.FSharpList<Annotation> arg1_1014 = global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<global::Microsoft.FSharp.Collections.FSharpList<Annotation>>(parseState.GetInput(1));
      ProcedureScope arg2_1014 = global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<ProcedureScope>(parseState.GetInput(2));
      string arg3_1014 = (string) parseState.GetInput(3);
      Identifier arg4_1014 = (Identifier) parseState.GetInput(4);
      ParameterDeclaration arg6_1014 = global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<ParameterDeclaration>(parseState.GetInput(6));
      // Read with a plain cast rather than UnboxGeneric; a null here is None, for a head written
      // without a return type.
      global::Microsoft.FSharp.Core.FSharpOption<ReturnType> arg8_1014 = (global::Microsoft.FSharp.Core.FSharpOption<ReturnType>) parseState.GetInput(8);
      // Each index is paired with the token label expected there, so the array holds the positions
      // of the keyword and both parentheses; reordering the rule's symbols means shifting these
      // indices too.
      global::System.Collections.Immutable.ImmutableArray<Position> arg16_1014 = global::ParserHelper.TokenPositions.Of(3, "T_PROCEDURE", 5, "T_LPAR", 7, "T_RPAR", parseState);
      // Element order must match the tuple type ProcedureBuilder unboxes from its symbol 1; the
      // Identifier sits third here although it came from symbol 4.
      return (object) new global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<Annotation>, ProcedureScope, Identifier, ParameterDeclaration, global::Microsoft.FSharp.Core.FSharpOption<ReturnType>, global::System.Collections.Immutable.ImmutableArray<Position>>(arg1_1014, arg2_1014, arg4_1014, arg6_1014, arg8_1014, arg16_1014);
    }
    
    internal static readonly ProcedureHeadBuilder ProcedureHeadBuilderInstance = new ProcedureHeadBuilder();
  }
  
  /// <summary>
  /// Passes on the four-element event head tuple (annotations, name, parameters, positions) from
  /// symbol 1 unchanged, the same type EventDeclarationBuilder returns; symbol 2 is only checked as
  /// unit and dropped, so no position of it is kept.
  /// </summary>
  [global::System.Serializable]
  internal sealed class ParenthesisedDeclarationPassThrough : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal ParenthesisedDeclarationPassThrough()
    {
    }
    
    public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
    {
      global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<Annotation>, Identifier, ParameterDeclaration, global::System.Collections.Immutable.ImmutableArray<Position>> arg1_1023 = global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<Annotation>, Identifier, ParameterDeclaration, global::System.Collections.Immutable.ImmutableArray<Position>>>(parseState.GetInput(1));
      _ = (global::Microsoft.FSharp.Core.Unit) parseState.GetInput(2);
      return (object) arg1_1023;
    }
    
    internal static readonly ParenthesisedDeclarationPassThrough ParenthesisedDeclarationPassThroughInstance = new ParenthesisedDeclarationPassThrough();
  }
  
  /// <summary>
  /// Builds the event head from annotations (1), the event keyword (2), the name (3), an opening
  /// parenthesis (4), parameters (5) and a closing parenthesis (6). Unlike the procedure head it
  /// has no scope and no return type, so its tuple has four elements; the keyword and parentheses
  /// survive only as positions.
  /// </summary>
  [global::System.Serializable]
  internal sealed class EventDeclarationBuilder : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal EventDeclarationBuilder()
    {
    }
    
    public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
    {
      global::Microsoft.FSharp.Collections.FSharpList<Annotation> arg1_1030 = global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<global::Microsoft.FSharp.Collections.FSharpList<Annotation>>(parseState.GetInput(1));
      string arg2_1030 = (string) parseState.GetInput(2);
      Identifier arg3_1030 = (Identifier) parseState.GetInput(3);
      ParameterDeclaration arg5_1030 = global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<ParameterDeclaration>(parseState.GetInput(5));
      // Indices 2, 4 and 6 must stay aligned with the keyword and the two parentheses in the rule,
      // each labelled with the token expected at that place.
      global::System.Collections.Immutable.ImmutableArray<Position> arg10_1030 = global::ParserHelper.TokenPositions.Of(2, "T_EVENT", 4, "T_LPAR", 6, "T_RPAR", parseState);
      return (object) new global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<Annotation>, Identifier, ParameterDeclaration, global::System.Collections.Immutable.ImmutableArray<Position>>(arg1_1030, arg3_1030, arg5_1030, arg10_1030);
    }
    
    internal static readonly EventDeclarationBuilder EventDeclarationBuilderInstance = new EventDeclarationBuilder();
  }
  
  /// <summary>
  /// Yields the shared empty F# list, so a declaration without annotations receives an empty list
  /// rather than null.
  /// </summary>
  [global::System.Serializable]
  internal sealed class EmptyAnnotationList : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal EmptyAnnotationList()
    {
    }
    
    public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
    {
      return (object) global::Microsoft.FSharp.Collections.FSharpList<Annotation>.Empty;
    }
    
    internal static readonly EmptyAnnotationList EmptyAnnotationListInstance = new EmptyAnnotationList();
  }
  
  /// <summary>
  /// Builds the annotation list right-recursively: symbol 1 is one annotation and symbol 2 the list
  /// already reduced for the annotations after it. Prepending keeps source order; for [A] [B] the
  /// inner reduction gives Cons(B, Empty) and this one then gives Cons(A, Cons(B, Empty)), so A
  /// stays first.
  /// </summary>
  [global::System.Serializable]
  internal sealed class AnnotationListCons : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal AnnotationListCons()
    {
    }
    
    public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
    {
      Annotation arg1_1038 = (Annotation) parseState.GetInput(1);
      global::Microsoft.FSharp.Collections.FSharpList<Annotation> arg2_1038 = global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<global::Microsoft.FSharp.Collections.FSharpList<Annotation>>(parseState.GetInput(2));
      return (object) global::Microsoft.FSharp.Collections.FSharpList<Annotation>.Cons(arg1_1038, arg2_1038);
    }
    
    internal static readonly AnnotationListCons AnnotationListConsInstance = new AnnotationListCons();
  }
  
  /// <summary>
  /// Forwards the Annotation at symbol 1 as this rule's value; the cast fails with an exception if
  /// the slot holds any other type.
  /// </summary>
  [global::System.Serializable]
  internal sealed class SingleAnnotationPassThrough : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal SingleAnnotationPassThrough()
    {
    }
    
    public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
    {
      return (Annotation) parseState.GetInput(1);
    }
    
    internal static readonly SingleAnnotationPassThrough SingleAnnotationPassThroughInstance = new SingleAnnotationPassThrough();
  }
  
  /// <summary>
  /// Same pass-through as SingleAnnotationPassThrough, for another rule whose single symbol is an
  /// Annotation.
  /// </summary>
  [global::System.Serializable]
  internal sealed class AnnotationPassThrough : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal AnnotationPassThrough()
    {
    }
    
    public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
    {
      return (Annotation) parseState.GetInput(1);
    }
    
    internal static readonly AnnotationPassThrough AnnotationPassThroughInstance = new AnnotationPassThrough();
  }
  
  /// <summary>
  /// Builds an annotation written as an opening bracket (1), a name (2) and a closing bracket (3).
  /// With no argument given, the Annotation gets Expression.ExpressionEmpty as its argument, and
  /// its positions come from the two brackets only.
  /// </summary>
  [global::System.Serializable]
  internal sealed class PlainAnnotationBuilder : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal PlainAnnotationBuilder()
    {
    }
    
    public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
    {
      Identifier arg2_1058 = (Identifier) parseState.GetInput(2);
      return new Annotation((Identifier) arg2_1058, Expression.ExpressionEmpty, global::ParserHelper.TokenPositions.Of(1, "T_LBRACK", 3, "T_RBRACK", parseState));
    }
    
    internal static readonly PlainAnnotationBuilder PlainAnnotationBuilderInstance = new PlainAnnotationBuilder();
  }
  
  /// <summary>
  /// Builds an annotation that carries an argument: opening bracket (1), name (2), opening
  /// parenthesis (3), expression (4), closing parenthesis (5) and closing bracket (6).
  /// </summary>
  [global::System.Serializable]
  internal sealed class ArgumentAnnotationBuilder : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal ArgumentAnnotationBuilder()
    {
    }
    
    public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
    {
      Identifier arg2_1061 = (Identifier) parseState.GetInput(2);
      Expression arg4_1061 = global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Expression>(parseState.GetInput(4));
      // The raw expression is not stored as is: ParserHelper.AnnotationArgumentTransformation is
      // given both the name and the expression, and its result becomes the argument. Four
      // positions are kept, for both brackets and both parentheses, in the order listed.
      return new Annotation((Identifier) arg2_1061, global::ParserHelper.AnnotationArgumentTransformation((Identifier) arg2_1061, (Expression) arg4_1061), global::ParserHelper.TokenPositions.Of(1, "T_LBRACK", 3, "T_LPAR", 5, "T_RPAR", 6, "T_RBRACK", parseState));
    }
    
    internal static readonly ArgumentAnnotationBuilder ArgumentAnnotationBuilderInstance = new ArgumentAnnotationBuilder();
  }
  
  /// <summary>
  /// Yields ProcedureScope.Global without reading any symbol, so this scope carries no source
  /// position, unlike the local, internal and protected scopes that follow.
  /// </summary>
  [global::System.Serializable]
  internal sealed class GlobalScopeSelector : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal GlobalScopeSelector()
    {
    }
    
    public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
    {
      return (object) ProcedureScope.Global;
    }
    
    internal static readonly GlobalScopeSelector GlobalScopeSelectorInstance = new GlobalScopeSelector();
  }
  
  /// <summary>
  /// Yields a Local scope whose only payload is the position of its keyword at symbol 1, recorded
  /// under the T_LOCAL label.
  /// </summary>
  [global::System.Serializable]
  internal sealed class LocalScopeSelector : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal LocalScopeSelector()
    {
    }
    
    public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
    {
      string arg1_1064 = (string) parseState.GetInput(1);
      return (object) ProcedureScope.NewLocal(global::ParserHelper.TokenPositions.Of(1, "T_LOCAL", parseState));
    }
    
    internal static readonly LocalScopeSelector LocalScopeSelectorInstance = new LocalScopeSelector();
  }
  
  /// <summary>
  /// Same shape as LocalScopeSelector, producing an Internal scope that holds the position of the
  /// keyword at symbol 1.
  /// </summary>
  [global::System.Serializable]
  internal sealed class InternalScopeSelector : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal InternalScopeSelector()
    {
    }
    
    public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
    {
      string arg1_1070 = (string) parseState.GetInput(1);
      return (object) ProcedureScope.NewInternal(global::ParserHelper.TokenPositions.Of(1, "T_INTERNAL", parseState));
    }
    
    internal static readonly InternalScopeSelector InternalScopeSelectorInstance = new InternalScopeSelector();
  }
  
  /// <summary>
  /// Same shape again, producing a Protected scope that holds the position of the keyword at symbol
  /// 1.
  /// </summary>
  [global::System.Serializable]
  internal sealed class ProtectedScopeSelector : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal ProtectedScopeSelector()
    {
    }
    
    public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
    {
      string arg1_1076 = (string) parseState.GetInput(1);
      return (object) ProcedureScope.NewProtected(global::ParserHelper.TokenPositions.Of(1, "T_PROTECTED", parseState));
    }
    
    internal static readonly ProtectedScopeSelector ProtectedScopeSelectorInstance = new ProtectedScopeSelector();
  }
  
  /// <summary>
  /// Yields the shared empty F# list of triggers, for a rule with no triggers.
  /// </summary>
  [global::System.Serializable]
  internal sealed class EmptyTriggerList : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal EmptyTriggerList()
    {
    }
    
    public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
    {
      return (object) global::Microsoft.FSharp.Collections.FSharpList<Trigger>.Empty;
    }
    
    internal static readonly EmptyTriggerList EmptyTriggerListInstance = new EmptyTriggerList();
  }
  
  /// <summary>
  /// Wraps the lone trigger at symbol 1 as Cons(trigger, Empty), so a single trigger reaches later
  /// code in the same list form as several.
  /// </summary>
  [global::System.Serializable]
  internal sealed class SingleTriggerList : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal SingleTriggerList()
    {
    }
    
    public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
    {
      Trigger arg1_1085 = global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Trigger>(parseState.GetInput(1));
      return (object) global::Microsoft.FSharp.Collections.FSharpList<Trigger>.Cons(arg1_1085, global::Microsoft.FSharp.Collections.FSharpList<Trigger>.Empty);
    }
    
    internal static readonly SingleTriggerList SingleTriggerListInstance = new SingleTriggerList();
  }
  
  /// <summary>
  /// Prepends the trigger at symbol 1 to the list reduced at symbol 2, keeping source order as
  /// AnnotationListCons does; for triggers T1 then T2 the result begins Cons(T1, Cons(T2, ...)).
  /// </summary>
  [global::System.Serializable]
  internal sealed class TriggerListCons : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal TriggerListCons()
    {
    }
    
    public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
    {
      Trigger arg1_1092 = global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Trigger>(parseState.GetInput(1));
      global::Microsoft.FSharp.Collections.FSharpList<Trigger> arg2_1092 = global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<global::Microsoft.FSharp.Collections.FSharpList<Trigger>>(parseState.GetInput(2));
      return (object) global::Microsoft.FSharp.Collections.FSharpList<Trigger>.Cons(arg1_1092, arg2_1092);
    }
    
    internal static readonly TriggerListCons TriggerListConsInstance = new TriggerListCons();
  }
  
  /// <summary>
  /// Builds a trigger with no name of its own from annotations (1), the trigger keyword (2), an
  /// identifier (3), parameters (5), an optional return type (7), a unit symbol (8) and the body
  /// tuple (9); symbols 4 and 6 are not read. Its optional name is None, and its positions cover
  /// the annotations, the keyword and the body.
  /// </summary>
  [global::System.Serializable]
  internal sealed class UnnamedTriggerBuilder : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal UnnamedTriggerBuilder()
    {
    }
    
    public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
    {
      global::Microsoft.FSharp.Collections.FSharpList<Annotation> arg1_1101 = global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<global::Microsoft.FSharp.Collections.FSharpList<Annotation>>(parseState.GetInput(1));
      string arg2_1101 = (string) parseState.GetInput(2);
      Identifier arg3_1101 = (Identifier) parseState.GetInput(3);
      ParameterDeclaration arg5_1101 = global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<ParameterDeclaration>(parseState.GetInput(5));
      // A null here is None, for a trigger written without a return type.
      global::Microsoft.FSharp.Core.FSharpOption<ReturnType> arg7_1101 = (global::Microsoft.FSharp.Core.FSharpOption<ReturnType>) parseState.GetInput(7);
      // Symbol 8 is only checked as unit and discarded, as in ProcedureBuilder.
      _ = (global::Microsoft.FSharp.Core.Unit) parseState.GetInput(8);
      // Unlike ProcedureBuilder, the body here is not optional: the tuple from
      // ProcedureBodyBuilder is unboxed directly, so a trigger built by this rule always has a
      // body.
      global::System.Tuple<global::Microsoft.FSharp.Core.FSharpOption<VariableDeclarations>, Statement, global::System.Collections.Immutable.ImmutableArray<Position>> arg9_1101 = global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<global::System.Tuple<global::Microsoft.FSharp.Core.FSharpOption<VariableDeclarations>, Statement, global::System.Collections.Immutable.ImmutableArray<Position>>>(parseState.GetInput(9));
      // The null cast to FSharpOption<Identifier> is None, the slot NamedTriggerBuilder fills with
      // Some. The position labels mix nonterminals (Annotations, ProcedureBody) with the keyword,
      // so their indices must follow the rule's layout.
      return (object) new Trigger(arg1_1101, (global::Microsoft.FSharp.Core.FSharpOption<Identifier>) null, arg3_1101, arg5_1101, (global::Microsoft.FSharp.Core.FSharpOption<ReturnType>) arg7_1101, arg9_1101, global::ParserHelper.TokenPositions.Of(1, "Annotations", 2, "T_TRIGGER", 9, "ProcedureBody", parseState));
    }
    
    internal static readonly UnnamedTriggerBuilder UnnamedTriggerBuilderInstance = new UnnamedTriggerBuilder();
  }
  
  /// <summary>
  /// Builds a trigger whose extra identifier at symbol 3 goes into the optional name as Some, while
  /// the identifier at symbol 5 takes the slot the unnamed form fills from its symbol 3. Every
  /// later symbol moves two places: parameters at 7, return type at 9, unit at 10 and body at 11;
  /// symbols 4, 6 and 8 are not read.
  /// </summary>
  [global::System.Serializable]
  internal sealed class NamedTriggerBuilder : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal NamedTriggerBuilder()
    {
    }
    
    public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
    {
      global::Microsoft.FSharp.Collections.FSharpList<Annotation> arg1_1103 = global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<global::Microsoft.FSharp.Collections.FSharpList<Annotation>>(parseState.GetInput(1));
      string arg2_1103 = (string) parseState.GetInput(2);
      Identifier arg3_1103 = (Identifier) parseState.GetInput(3);
      Identifier arg5_1103 = (Identifier) parseState.GetInput(5);
      ParameterDeclaration arg7_1103 = global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<ParameterDeclaration>(parseState.GetInput(7));
      global::Microsoft.FSharp.Core.FSharpOption<ReturnType> arg9_1103 = (global::Microsoft.FSharp.Core.FSharpOption<ReturnType>) parseState.GetInput(9);
      _ = (global::Microsoft.FSharp.Core.Unit) parseState.GetInput(10);
      global::System.Tuple<global::Microsoft.FSharp.Core.FSharpOption<VariableDeclarations>, Statement, global::System.Collections.Immutable.ImmutableArray<Position>> arg11_1103 = global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<global::System.Tuple<global::Microsoft.FSharp.Core.FSharpOption<VariableDeclarations>, Statement, global::System.Collections.Immutable.ImmutableArray<Position>>>(parseState.GetInput(11));
      // The position array given here is ImmutableArray<Position>.Empty, so a trigger built by
      // this rule holds no token positions, unlike one from UnnamedTriggerBuilder.
      return (object) new Trigger(arg1_1103, global::Microsoft.FSharp.Core.FSharpOption<Identifier>.Some(arg3_1103), arg5_1103, arg7_1103, (global::Microsoft.FSharp.Core.FSharpOption<ReturnType>) arg9_1103, arg11_1103, global::System.Collections.Immutable.ImmutableArray<Position>.Empty);
    }
    
    internal static readonly NamedTriggerBuilder NamedTriggerBuilderInstance = new NamedTriggerBuilder();
  }
  
  /// <summary>
  /// Builds the body tuple shared by procedures and triggers from optional variable declarations
  /// (1), the begin keyword (2), a statement (3) and the end keyword (4). The keywords are read as
  /// strings and dropped, leaving only their positions as the tuple's third element.
  /// </summary>
  [global::System.Serializable]
  internal sealed class ProcedureBodyBuilder : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal ProcedureBodyBuilder()
    {
    }
    
    public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
    {
      // Null here is None, for a body with no variable declaration section.
      global::Microsoft.FSharp.Core.FSharpOption<VariableDeclarations> arg1_1111 = (global::Microsoft.FSharp.Core.FSharpOption<VariableDeclarations>) parseState.GetInput(1);
      _ = (string) parseState.GetInput(2);
      Statement arg3_1111 = global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Statement>(parseState.GetInput(3));
      _ = (string) parseState.GetInput(4);
      // Only the begin and end keywords are recorded, at indices 2 and 4.
      global::System.Collections.Immutable.ImmutableArray<Position> arg6_1111 = global::ParserHelper.TokenPositions.Of(2, "T_BEGIN", 4, "T_END", parseState);
      return (object) new global::System.Tuple<global::Microsoft.FSharp.Core.FSharpOption<VariableDeclarations>, Statement, global::System.Collections.Immutable.ImmutableArray<Position>>(arg1_1111, arg3_1111, arg6_1111);
    }
    
    internal static readonly ProcedureBodyBuilder ProcedureBodyBuilderInstance = new ProcedureBodyBuilder();
  }
  
  /// <summary>
  /// Wraps the body tuple from symbol 1 in Some, giving the optional body type ProcedureBuilder
  /// reads at its symbol 3.
  /// </summary>
  [global::System.Serializable]
  internal sealed class SomeProcedureBodyOption : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal SomeProcedureBodyOption()
    {
    }
    
    public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
    {
      global::System.Tuple<global::Microsoft.FSharp.Core.FSharpOption<VariableDeclarations>, Statement, global::System.Collections.Immutable.ImmutableArray<Position>> arg1_1123 = global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<global::System.Tuple<global::Microsoft.FSharp.Core.FSharpOption<VariableDeclarations>, Statement, global::System.Collections.Immutable.ImmutableArray<Position>>>(parseState.GetInput(1));
      return (object) global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::Microsoft.FSharp.Core.FSharpOption<VariableDeclarations>, Statement, global::System.Collections.Immutable.ImmutableArray<Position>>>.Some(arg1_1123);
    }
    
    internal static readonly SomeProcedureBodyOption SomeProcedureBodyOptionInstance = new SomeProcedureBodyOption();
  }
  
  /// <summary>
  /// Ignores the parse state and yields null like the other NullOptional actions; a reader
  /// expecting an FSharpOption takes it as None.
  /// </summary>
  [global::System.Serializable]
  internal sealed class NullOptionalFunctionRule : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal NullOptionalFunctionRule()
    {
    }
    
    public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
    {
      return (object) null;
    }
    
    internal static readonly NullOptionalFunctionRule NullOptionalFunctionRuleInstance = new NullOptionalFunctionRule();
  }
  
  /// <summary>
  /// Another action that reads nothing and returns null, building no node for its rule.
  /// </summary>
  [global::System.Serializable]
  internal sealed class NullOptionalTriggerRule : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal NullOptionalTriggerRule()
    {
    }
    
    public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
    {
      return (object) null;
    }
    
    internal static readonly NullOptionalTriggerRule NullOptionalTriggerRuleInstance = new NullOptionalTriggerRule();
  }
  
  /// <summary>
  /// Builds the variable section from the var keyword (1) and a declaration (2) and wraps it in
  /// Some, the form ProcedureBodyBuilder reads at its symbol 1. The access modifier is left null,
  /// which is None, so a section built here never carries a modifier; its positions hold only the
  /// keyword.
  /// </summary>
  [global::System.Serializable]
  internal sealed class VariableDeclarationsOptionSome : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal VariableDeclarationsOptionSome()
    {
    }
    
    public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
    {
      string arg1_1136 = (string) parseState.GetInput(1);
      VariableDeclaration arg2_1136 = global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<VariableDeclaration>(parseState.GetInput(2));
      // The payload is a struct tuple of modifier, declaration and positions, handed to the
      // NewVariableDeclarations case constructor.
      return (object) global::Microsoft.FSharp.Core.FSharpOption<VariableDeclarations>.Some(VariableDeclarations.NewVariableDeclarations(new global::System.ValueTuple<global::Microsoft.FSharp.Core.FSharpOption<VariableAccessModifier>, VariableDeclaration, global::System.Collections.Immutable.ImmutableArray<Position>>(null, (VariableDeclaration) arg2_1136, global::ParserHelper.TokenPositions.Of(1, "T_VAR", parseState))));
    }
    
    internal static readonly VariableDeclarationsOptionSome VariableDeclarationsOptionSomeInstance = new VariableDeclarationsOptionSome();
  }
  
  /// <summary>
  /// Builds the same VariableDeclarations value as VariableDeclarationsOptionSome from the same two
  /// symbols, but returns it bare rather than inside Some.
  /// </summary>
  [global::System.Serializable]
  internal sealed class VariableDeclarationsBuilder : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal VariableDeclarationsBuilder()
    {
    }
    
    public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
    {
      string arg1_1141 = (string) parseState.GetInput(1);
      VariableDeclaration arg2_1141 = global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<VariableDeclaration>(parseState.GetInput(2));
      return VariableDeclarations.NewVariableDeclarations(new global::System.ValueTuple<global::Microsoft.FSharp.Core.FSharpOption<VariableAccessModifier>, VariableDeclaration, global::System.Collections.Immutable.ImmutableArray<Position>>(null, (VariableDeclaration) arg2_1141, global::ParserHelper.TokenPositions.Of(1, "T_VAR", parseState)));
    }
    
    internal static readonly VariableDeclarationsBuilder VariableDeclarationsBuilderInstance = new VariableDeclarationsBuilder();
  }
  
  /// <summary>
  /// Yields the VariableDeclarationEmpty case for a rule with no declarations, so consumers get a
  /// case to match on instead of null.
  /// </summary>
  [global::System.Serializable]
  internal sealed class EmptyVariableDeclarationSelector : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal EmptyVariableDeclarationSelector()
    {
    }
    
    public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
    {
      return (object) VariableDeclaration.VariableDeclarationEmpty;
    }
    
    internal static readonly EmptyVariableDeclarationSelector EmptyVariableDeclarationSelectorInstance = new EmptyVariableDeclarationSelector();
  }
  
  /// <summary>
  /// Joins the declarations at symbols 1 and 2 into one VariableDeclarationSequence node, with no
  /// separator symbol and no positions. The result is a binary tree rather than a flat list; for
  /// declarations a, b, c its shape depends on which side of the rule recurses, for example
  /// Sequence(a, Sequence(b, c)) when symbol 2 is the recursive one.
  /// </summary>
  [global::System.Serializable]
  internal sealed class VariableDeclarationSequenceBuilder : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal VariableDeclarationSequenceBuilder()
    {
    }
    
    public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
    {
      VariableDeclaration arg1_1156 = global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<VariableDeclaration>(parseState.GetInput(1));
      VariableDeclaration arg2_1156 = global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<VariableDeclaration>(parseState.GetInput(2));
      return (object) VariableDeclaration.NewVariableDeclarationSequence(new global::System.ValueTuple<VariableDeclaration, VariableDeclaration>((VariableDeclaration) arg1_1156, (VariableDeclaration) arg2_1156));
    }
    
    internal static readonly VariableDeclarationSequenceBuilder VariableDeclarationSequenceBuilderInstance = new VariableDeclarationSequenceBuilder();
  }
  
  /// <summary>
  /// Builds a typed declaration from annotations (1), a comma-separated identifier list (2), a type
  /// definition (4) and a semicolon (5); symbol 3 is not read. ParserHelper.ToVariableDeclaration
  /// turns these into the VariableDeclaration value.
  /// </summary>
  [global::System.Serializable]
  internal sealed class TypeDeclarationListBuilder : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal TypeDeclarationListBuilder()
    {
    }
    
    public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
    {
      global::Microsoft.FSharp.Collections.FSharpList<Annotation> arg1_1164 = global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<global::Microsoft.FSharp.Collections.FSharpList<Annotation>>(parseState.GetInput(1));
      global::Microsoft.FSharp.Collections.FSharpList<Identifier> arg2_1164 = global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<global::Microsoft.FSharp.Collections.FSharpList<Identifier>>(parseState.GetInput(2));
      TypeDefinition arg4_1164 = global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<TypeDefinition>(parseState.GetInput(4));
      // Positions are taken for the annotation list, the identifier list and the closing
      // semicolon, mixing nonterminal and token labels.
      global::System.Collections.Immutable.ImmutableArray<Position> arg5_1164 = global::ParserHelper.TokenPositions.Of(1, "Annotations", 2, "DeclarationIdentifierCommaList", 5, "T_SEMICOLON", parseState);
      // Argument order differs from symbol order: identifiers go first, then annotations, type and
      // positions, so the two lists must not be swapped when this call is edited.
      return (object) global::ParserHelper.ToVariableDeclaration(arg2_1164, arg1_1164, arg4_1164, arg5_1164);
    }
    
    internal static readonly TypeDeclarationListBuilder TypeDeclarationListBuilderInstance = new TypeDeclarationListBuilder();
  }
  
  /// <summary>
  /// Yields ParameterDeclarationEmpty, the value the procedure, event and trigger heads receive for
  /// an empty parameter list.
  /// </summary>
  [global::System.Serializable]
  internal sealed class EmptyParameterSelector : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal EmptyParameterSelector()
    {
    }
    
    public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
    {
      return (object) ParameterDeclaration.ParameterDeclarationEmpty;
    }
    
    internal static readonly EmptyParameterSelector EmptyParameterSelectorInstance = new EmptyParameterSelector();
  }
  
  /// <summary>
  /// Forwards the ParameterDeclaration at symbol 1 unchanged; the unbox fails with an exception if
  /// the slot holds another type.
  /// </summary>
  [global::System.Serializable]
  internal sealed class ParameterPassThrough : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal ParameterPassThrough()
    {
    }
    
    public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
    {
      return (object) global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<ParameterDeclaration>(parseState.GetInput(1));
    }
    
    internal static readonly ParameterPassThrough ParameterPassThroughInstance = new ParameterPassThrough();
  }
  
  [global::System.Serializable]
  internal sealed partial class DefaultParseAction : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal DefaultParseAction()
    {
    }
    
    /// <summary>
    /// Joins two parameter declarations, symbols 1 and 3, separated by a semicolon at symbol 2,
    /// into one ParameterDeclarationSequence that also stores the semicolon's position. Repeated
    /// reductions build a tree of sequences; for p1; p2; p3 there are two such nodes, each holding
    /// the position of one separator.
    /// </summary>
    public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
    {
      ParameterDeclaration arg1_1178 = global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<ParameterDeclaration>(parseState.GetInput(1));
      ParameterDeclaration arg3_1178 = global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<ParameterDeclaration>(parseState.GetInput(3));
      return (object) ParameterDeclaration.NewParameterDeclarationSequence(new global::System.ValueTuple<ParameterDeclaration, ParameterDeclaration, global::System.Collections.Immutable.ImmutableArray<Position>>((ParameterDeclaration) arg1_1178, (ParameterDeclaration) arg3_1178, global::ParserHelper.TokenPositions.Of(2, "T_SEMICOLON", parseState)));
    }
  }
}

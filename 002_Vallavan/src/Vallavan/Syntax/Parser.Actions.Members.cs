/*
 * Provides the semantic actions of an FsYacc-style LALR parser for the view-change and member
 * sections of a source file, each as a stateless FSharpFunc from IParseState to a boxed result.
 * Each action reads the values of its production's right-hand symbols through the 1-based GetInput
 * index, casts them to the types the grammar gives them, and builds an AST fragment or list. Small
 * rules return single-element, empty or concatenated lists, so recursive productions collect
 * members and identifiers in source order. MemberDeclarationsBuilder then splits the collected
 * member list into variables, procedures, events and triggers. Source positions come from
 * ParserHelper by symbol index and name.
 */
using System;
using System.Collections.Immutable;
using FSharp.Text.Parsing;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax
{
    public static partial class Parser
    {
        /// <summary>
        /// Builds an Add change placed First with no anchor identifier, from the symbol values at
        /// indexes 1 and 3. The keyword at index 1 also becomes an Identifier carrying that token's
        /// position, so later stages can report errors at the keyword.
        /// </summary>
        [Serializable]
        internal sealed class AddFirstChangeRule : FSharpFunc<IParseState, object>
        {
            /// <summary>
            /// A single shared instance is enough because the action keeps no state between calls;
            /// every rule class below follows the same pattern.
            /// </summary>
            internal static readonly AddFirstChangeRule Instance = new AddFirstChangeRule();

            public override object Invoke(IParseState parseState)
            {
                string keyword = (string)parseState.GetInput(1);
                FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>> views =
                    (FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>)parseState.GetInput(3);
                // The views list passes through unchanged, so the order of the views in the change
                // matches the order the list rule built.
                return ConcreteViewChange.NewAdd(Positioning.First, FSharpOption<Identifier>.None, views,
                    new Identifier(keyword, global::ParserHelper.TokenPosition.Of(1, "keyword", parseState)));
            }
        }

        /// <summary>
        /// Builds a Modify change from the target identifier at index 3 and the property at index
        /// 6. Unlike the Add and Move rules, the result carries no keyword identifier or position.
        /// </summary>
        [Serializable]
        internal sealed class ModifyChangeRule : FSharpFunc<IParseState, object>
        {
            internal static readonly ModifyChangeRule Instance = new ModifyChangeRule();

            public override object Invoke(IParseState parseState)
            {
                string keyword = (string)parseState.GetInput(1);
                Identifier target = (Identifier)parseState.GetInput(3);
                Property property = (Property)parseState.GetInput(6);
                return ConcreteViewChange.NewModify(target, property);
            }
        }

        /// <summary>
        /// Builds a Move change placed After an anchor. The anchor is the identifier at index 3 and
        /// the names to move are the list at index 5, so the symbols at indexes 2 and 4 are matched
        /// by the grammar but not read here.
        /// </summary>
        [Serializable]
        internal sealed class MoveAfterRule : FSharpFunc<IParseState, object>
        {
            internal static readonly MoveAfterRule Instance = new MoveAfterRule();

            public override object Invoke(IParseState parseState)
            {
                string keyword = (string)parseState.GetInput(1);
                Identifier anchor = (Identifier)parseState.GetInput(3);
                FSharpList<Identifier> names = (FSharpList<Identifier>)parseState.GetInput(5);
                // The anchor is wrapped in Some here, whereas the First and Last rules pass None
                // because those placements need no reference point.
                return ConcreteViewChange.NewMove(Positioning.After, FSharpOption<Identifier>.Some(anchor), names,
                    new Identifier(keyword, global::ParserHelper.TokenPosition.Of(1, "keyword", parseState)));
            }
        }

        /// <summary>
        /// Same layout as MoveAfterRule, with the anchor at index 3 and the names at index 5. The
        /// only difference is Positioning.Before, so a change to one of these two rules' indexes
        /// must be made in both.
        /// </summary>
        [Serializable]
        internal sealed class MoveBeforeRule : FSharpFunc<IParseState, object>
        {
            internal static readonly MoveBeforeRule Instance = new MoveBeforeRule();

            public override object Invoke(IParseState parseState)
            {
                string keyword = (string)parseState.GetInput(1);
                Identifier anchor = (Identifier)parseState.GetInput(3);
                FSharpList<Identifier> names = (FSharpList<Identifier>)parseState.GetInput(5);
                return ConcreteViewChange.NewMove(Positioning.Before, FSharpOption<Identifier>.Some(anchor), names,
                    new Identifier(keyword, global::ParserHelper.TokenPosition.Of(1, "keyword", parseState)));
            }
        }

        /// <summary>
        /// Builds a Move to First with no anchor. Without an anchor the names list sits at index 3
        /// instead of index 5 as in the After and Before rules.
        /// </summary>
        [Serializable]
        internal sealed class MoveFirstRule : FSharpFunc<IParseState, object>
        {
            internal static readonly MoveFirstRule Instance = new MoveFirstRule();

            public override object Invoke(IParseState parseState)
            {
                string keyword = (string)parseState.GetInput(1);
                FSharpList<Identifier> names = (FSharpList<Identifier>)parseState.GetInput(3);
                return ConcreteViewChange.NewMove(Positioning.First, FSharpOption<Identifier>.None, names,
                    new Identifier(keyword, global::ParserHelper.TokenPosition.Of(1, "keyword", parseState)));
            }
        }

        /// <summary>
        /// Mirror of MoveFirstRule with Positioning.Last. The names list is at index 3 and the
        /// anchor is None.
        /// </summary>
        [Serializable]
        internal sealed class MoveLastRule : FSharpFunc<IParseState, object>
        {
            internal static readonly MoveLastRule Instance = new MoveLastRule();

            public override object Invoke(IParseState parseState)
            {
                string keyword = (string)parseState.GetInput(1);
                FSharpList<Identifier> names = (FSharpList<Identifier>)parseState.GetInput(3);
                return ConcreteViewChange.NewMove(Positioning.Last, FSharpOption<Identifier>.None, names,
                    new Identifier(keyword, global::ParserHelper.TokenPosition.Of(1, "keyword", parseState)));
            }
        }

        /// <summary>
        /// Turns the flat member list at index 1 into the declaration structure. The same list goes
        /// to four ParserHelper.Member functions, which pick out variables, procedures, events and
        /// triggers. The result pairs a four-part tuple (variables, procedures, events, positions)
        /// with the trigger list kept separate.
        /// </summary>
        [Serializable]
        internal sealed class MemberDeclarationsBuilder : FSharpFunc<IParseState, object>
        {
            internal static readonly MemberDeclarationsBuilder Instance = new MemberDeclarationsBuilder();

            public override object Invoke(IParseState parseState)
            {
                FSharpList<global::ParserHelper.Member> members = (FSharpList<global::ParserHelper.Member>)parseState.GetInput(1);
                FSharpList<VariableDeclarations> variables = global::ParserHelper.Member.VariableDeclarations(members);
                ProcedureDeclaration procedures = global::ParserHelper.Member.ProcedureDeclarations(members);
                EventDeclaration events = global::ParserHelper.Member.EventDeclarations(members);
                // The declarations tuple gets an empty position array; no token positions are
                // gathered for this production.
                ImmutableArray<Position> positions = ImmutableArray<Position>.Empty;
                Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>> declarations =
                    new Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>(variables, procedures, events, positions);
                FSharpList<Trigger> triggers = global::ParserHelper.Member.Triggers(members);
                return new Tuple<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, FSharpList<Trigger>>(declarations, triggers);
            }
        }

        /// <summary>
        /// Action for the empty member production. It returns an empty list so AppendMembersRule
        /// can concatenate it without a null check.
        /// </summary>
        [Serializable]
        internal sealed class EmptyMembersRule : FSharpFunc<IParseState, object>
        {
            internal static readonly EmptyMembersRule Instance = new EmptyMembersRule();

            public override object Invoke(IParseState parseState)
            {
                return FSharpList<global::ParserHelper.Member>.Empty;
            }
        }

        /// <summary>
        /// Concatenates two member lists in order, left operand first. This keeps members in source
        /// order: lists [a] and [b, c] give [a, b, c].
        /// </summary>
        [Serializable]
        internal sealed class AppendMembersRule : FSharpFunc<IParseState, object>
        {
            internal static readonly AppendMembersRule Instance = new AppendMembersRule();

            public override object Invoke(IParseState parseState)
            {
                FSharpList<global::ParserHelper.Member> first = (FSharpList<global::ParserHelper.Member>)parseState.GetInput(1);
                FSharpList<global::ParserHelper.Member> rest = (FSharpList<global::ParserHelper.Member>)parseState.GetInput(2);
                // ListModule.Append copies the first list and shares the second. The cost grows
                // with the length of the first list only.
                return ListModule.Append(first, rest);
            }
        }

        /// <summary>
        /// Passes the member list at index 1 through unchanged. It casts first, so a value of
        /// another type fails here and not later in the parse.
        /// </summary>
        [Serializable]
        internal sealed class MemberListPassRule : FSharpFunc<IParseState, object>
        {
            internal static readonly MemberListPassRule Instance = new MemberListPassRule();

            public override object Invoke(IParseState parseState)
            {
                return (FSharpList<global::ParserHelper.Member>)parseState.GetInput(1);
            }
        }

        /// <summary>
        /// Wraps one parsed procedure into a one-element Member list. Single members then have the
        /// same type as the results of AppendMembersRule and EmptyMembersRule.
        /// </summary>
        [Serializable]
        internal sealed class ProcedureMemberRule : FSharpFunc<IParseState, object>
        {
            internal static readonly ProcedureMemberRule Instance = new ProcedureMemberRule();

            public override object Invoke(IParseState parseState)
            {
                global::ParserHelper.Procedure procedure = (global::ParserHelper.Procedure)parseState.GetInput(1);
                return FSharpList<global::ParserHelper.Member>.Cons(global::ParserHelper.Member.NewProcedure(procedure), FSharpList<global::ParserHelper.Member>.Empty);
            }
        }

        /// <summary>
        /// Wraps an event declaration tuple (annotations, name, parameters, positions) as a Member
        /// in a one-element list. The tuple is passed as one value to Member.NewEvent.
        /// </summary>
        [Serializable]
        internal sealed class EventMemberRule : FSharpFunc<IParseState, object>
        {
            internal static readonly EventMemberRule Instance = new EventMemberRule();

            public override object Invoke(IParseState parseState)
            {
                Tuple<FSharpList<Annotation>, Identifier, ParameterDeclaration, ImmutableArray<Position>> eventDeclaration =
                    (Tuple<FSharpList<Annotation>, Identifier, ParameterDeclaration, ImmutableArray<Position>>)parseState.GetInput(1);
                return FSharpList<global::ParserHelper.Member>.Cons(global::ParserHelper.Member.NewEvent(eventDeclaration), FSharpList<global::ParserHelper.Member>.Empty);
            }
        }

        /// <summary>
        /// Wraps a Trigger as a one-element Member list, in the same way as the procedure and event
        /// rules.
        /// </summary>
        [Serializable]
        internal sealed class TriggerMemberRule : FSharpFunc<IParseState, object>
        {
            internal static readonly TriggerMemberRule Instance = new TriggerMemberRule();

            public override object Invoke(IParseState parseState)
            {
                Trigger trigger = (Trigger)parseState.GetInput(1);
                return FSharpList<global::ParserHelper.Member>.Cons(global::ParserHelper.Member.NewTrigger(trigger), FSharpList<global::ParserHelper.Member>.Empty);
            }
        }

        /// <summary>
        /// Base case of the identifier list: one identifier becomes a one-element list.
        /// </summary>
        [Serializable]
        internal sealed class IdentifierSingletonRule : FSharpFunc<IParseState, object>
        {
            internal static readonly IdentifierSingletonRule Instance = new IdentifierSingletonRule();

            public override object Invoke(IParseState parseState)
            {
                Identifier identifier = (Identifier)parseState.GetInput(1);
                return FSharpList<Identifier>.Cons(identifier, FSharpList<Identifier>.Empty);
            }
        }

        /// <summary>
        /// Right-recursive step of the identifier list. The head is at index 1 and the tail list at
        /// index 3, so the separator at index 2 is skipped. For the input a, b, c the tail [b, c]
        /// is built first, and consing a gives [a, b, c] in source order.
        /// </summary>
        [Serializable]
        internal sealed class IdentifierListConsRule : FSharpFunc<IParseState, object>
        {
            internal static readonly IdentifierListConsRule Instance = new IdentifierListConsRule();

            public override object Invoke(IParseState parseState)
            {
                Identifier head = (Identifier)parseState.GetInput(1);
                FSharpList<Identifier> tail = (FSharpList<Identifier>)parseState.GetInput(3);
                return FSharpList<Identifier>.Cons(head, tail);
            }
        }

        /// <summary>
        /// Converts a keyword-led list of single members into Member values with no access
        /// modifier. The keyword at index 1 is read but only the list at index 2 shapes the result.
        /// </summary>
        [Serializable]
        internal sealed class SingleMembersRule : FSharpFunc<IParseState, object>
        {
            internal static readonly SingleMembersRule Instance = new SingleMembersRule();

            public override object Invoke(IParseState parseState)
            {
                string keyword = (string)parseState.GetInput(1);
                FSharpList<global::ParserHelper.SingleMember> members = (FSharpList<global::ParserHelper.SingleMember>)parseState.GetInput(2);
                return global::ParserHelper.SingleMember.ToMemberList(members, FSharpOption<VariableAccessModifier>.None);
            }
        }

        /// <summary>
        /// Same conversion as SingleMembersRule but with two keywords, so the list moves to index
        /// 3. The modifier is Some Protected, and ToMemberList receives it for every member in the
        /// list.
        /// </summary>
        [Serializable]
        internal sealed class ProtectedVariablesRule : FSharpFunc<IParseState, object>
        {
            internal static readonly ProtectedVariablesRule Instance = new ProtectedVariablesRule();

            public override object Invoke(IParseState parseState)
            {
                string protectedKeyword = (string)parseState.GetInput(1);
                string varKeyword = (string)parseState.GetInput(2);
                FSharpList<global::ParserHelper.SingleMember> members = (FSharpList<global::ParserHelper.SingleMember>)parseState.GetInput(3);
                return global::ParserHelper.SingleMember.ToMemberList(members, FSharpOption<VariableAccessModifier>.Some(VariableAccessModifier.Protected));
            }
        }

        /// <summary>
        /// Builds a protected procedure directly as a one-element Member list, not as a
        /// SingleMember. Annotations are always empty, and the scope is Protected with no positions
        /// of its own. Index map: protected keyword 1, procedure keyword 2, name 3, left
        /// parenthesis 4, parameters 5, right parenthesis 6, return type 7, unit 8, optional body
        /// 9.
        /// </summary>
        [Serializable]
        internal sealed class ProtectedProcedureRule : FSharpFunc<IParseState, object>
        {
            internal static readonly ProtectedProcedureRule Instance = new ProtectedProcedureRule();

            public override object Invoke(IParseState parseState)
            {
                string protectedKeyword = (string)parseState.GetInput(1);
                string procedureKeyword = (string)parseState.GetInput(2);
                Identifier name = (Identifier)parseState.GetInput(3);
                ParameterDeclaration parameters = (ParameterDeclaration)parseState.GetInput(5);
                FSharpOption<ReturnType> returnType = (FSharpOption<ReturnType>)parseState.GetInput(7);
                // The symbol at index 8 is read with a Unit cast, and its value is discarded.
                _ = (Unit)parseState.GetInput(8);
                FSharpOption<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>> body =
                    (FSharpOption<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>>)parseState.GetInput(9);
                FSharpList<Annotation> annotations = FSharpList<Annotation>.Empty;
                ProcedureScope scope = ProcedureScope.NewProtected(ImmutableArray<Position>.Empty);
                // Positions are gathered for the two keywords and both parentheses by index and
                // token name. These indexes must track the production: adding a symbol before the
                // name shifts them all.
                ImmutableArray<Position> positions = global::ParserHelper.TokenPositions.Of(1, "T_PROTECTED", 2, "T_PROCEDURE", 4, "T_LPAR", 6, "T_RPAR", parseState);
                Tuple<FSharpList<Annotation>, ProcedureScope, Identifier, ParameterDeclaration, FSharpOption<ReturnType>, ImmutableArray<Position>> head =
                    new Tuple<FSharpList<Annotation>, ProcedureScope, Identifier, ParameterDeclaration, FSharpOption<ReturnType>, ImmutableArray<Position>>(annotations, scope, name, parameters, returnType, positions);
                global::ParserHelper.Procedure procedure = new global::ParserHelper.Procedure(head, body);
                return FSharpList<global::ParserHelper.Member>.Cons(global::ParserHelper.Member.NewProcedure(procedure), FSharpList<global::ParserHelper.Member>.Empty);
            }
        }

        /// <summary>
        /// Empty base case for single-member lists, used as the tail that SingleMemberConsRule
        /// conses onto.
        /// </summary>
        [Serializable]
        internal sealed class EmptySingleMembersRule : FSharpFunc<IParseState, object>
        {
            internal static readonly EmptySingleMembersRule Instance = new EmptySingleMembersRule();

            public override object Invoke(IParseState parseState)
            {
                return FSharpList<global::ParserHelper.SingleMember>.Empty;
            }
        }

        /// <summary>
        /// Right-recursive cons of single members. The head is at index 1 and the tail at index 2,
        /// with no separator between them, so the list keeps source order.
        /// </summary>
        [Serializable]
        internal sealed class SingleMemberConsRule : FSharpFunc<IParseState, object>
        {
            internal static readonly SingleMemberConsRule Instance = new SingleMemberConsRule();

            public override object Invoke(IParseState parseState)
            {
                global::ParserHelper.SingleMember head = (global::ParserHelper.SingleMember)parseState.GetInput(1);
                FSharpList<global::ParserHelper.SingleMember> tail = (FSharpList<global::ParserHelper.SingleMember>)parseState.GetInput(2);
                return FSharpList<global::ParserHelper.SingleMember>.Cons(head, tail);
            }
        }

        /// <summary>
        /// Builds a procedure whose annotations at index 1 and scope at index 2 come from the
        /// input. Compared with ProtectedProcedureRule every later symbol shifts by one: procedure
        /// keyword 3, name 4, left parenthesis 5, parameters 6, right parenthesis 7, return type 8,
        /// unit 9, body 10. The result is a SingleMember, not a list.
        /// </summary>
        [Serializable]
        internal sealed class ScopedProcedureRule : FSharpFunc<IParseState, object>
        {
            internal static readonly ScopedProcedureRule Instance = new ScopedProcedureRule();

            public override object Invoke(IParseState parseState)
            {
                FSharpList<Annotation> annotations = (FSharpList<Annotation>)parseState.GetInput(1);
                ProcedureScope scope = (ProcedureScope)parseState.GetInput(2);
                string procedureKeyword = (string)parseState.GetInput(3);
                Identifier name = (Identifier)parseState.GetInput(4);
                ParameterDeclaration parameters = (ParameterDeclaration)parseState.GetInput(6);
                FSharpOption<ReturnType> returnType = (FSharpOption<ReturnType>)parseState.GetInput(8);
                _ = (Unit)parseState.GetInput(9);
                // The body is optional here, so a procedure header without a body yields None.
                FSharpOption<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>> body =
                    (FSharpOption<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>>)parseState.GetInput(10);
                // Only the procedure keyword and the parentheses get positions; the annotations
                // and scope positions are not included.
                ImmutableArray<Position> positions = global::ParserHelper.TokenPositions.Of(3, "T_PROCEDURE", 5, "T_LPAR", 7, "T_RPAR", parseState);
                Tuple<FSharpList<Annotation>, ProcedureScope, Identifier, ParameterDeclaration, FSharpOption<ReturnType>, ImmutableArray<Position>> head =
                    new Tuple<FSharpList<Annotation>, ProcedureScope, Identifier, ParameterDeclaration, FSharpOption<ReturnType>, ImmutableArray<Position>>(annotations, scope, name, parameters, returnType, positions);
                return global::ParserHelper.SingleMember.NewProcedure(new global::ParserHelper.Procedure(head, body));
            }
        }

        /// <summary>
        /// Builds a trigger with no owner identifier. Unlike procedures, the body at index 9 is a
        /// plain tuple and not an option, so this production always has a body. Positions cover the
        /// annotations, the trigger keyword and the body.
        /// </summary>
        [Serializable]
        internal sealed class TriggerRule : FSharpFunc<IParseState, object>
        {
            internal static readonly TriggerRule Instance = new TriggerRule();

            public override object Invoke(IParseState parseState)
            {
                FSharpList<Annotation> annotations = (FSharpList<Annotation>)parseState.GetInput(1);
                string triggerKeyword = (string)parseState.GetInput(2);
                Identifier name = (Identifier)parseState.GetInput(3);
                ParameterDeclaration parameters = (ParameterDeclaration)parseState.GetInput(5);
                FSharpOption<ReturnType> returnType = (FSharpOption<ReturnType>)parseState.GetInput(7);
                _ = (Unit)parseState.GetInput(8);
                Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>> body =
                    (Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>)parseState.GetInput(9);
                ImmutableArray<Position> positions = global::ParserHelper.TokenPositions.Of(1, "Annotations", 2, "T_TRIGGER", 9, "ProcedureBody", parseState);
                return global::ParserHelper.SingleMember.NewTrigger(new Trigger(annotations, FSharpOption<Identifier>.None, name, parameters, returnType, body, positions));
            }
        }

        /// <summary>
        /// Trigger with an owner: the owner at index 3 and the name at index 5, with the symbol at
        /// index 4 between them not read. Every later index is two higher than in TriggerRule; for
        /// example the body moves from 9 to 11.
        /// </summary>
        [Serializable]
        internal sealed class NamedTriggerRule : FSharpFunc<IParseState, object>
        {
            internal static readonly NamedTriggerRule Instance = new NamedTriggerRule();

            public override object Invoke(IParseState parseState)
            {
                FSharpList<Annotation> annotations = (FSharpList<Annotation>)parseState.GetInput(1);
                string triggerKeyword = (string)parseState.GetInput(2);
                Identifier owner = (Identifier)parseState.GetInput(3);
                Identifier name = (Identifier)parseState.GetInput(5);
                ParameterDeclaration parameters = (ParameterDeclaration)parseState.GetInput(7);
                FSharpOption<ReturnType> returnType = (FSharpOption<ReturnType>)parseState.GetInput(9);
                _ = (Unit)parseState.GetInput(10);
                Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>> body =
                    (Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>)parseState.GetInput(11);
                ImmutableArray<Position> positions = global::ParserHelper.TokenPositions.Of(1, "Annotations", 2, "T_TRIGGER", 11, "ProcedureBody", parseState);
                // Only this rule sets the owner to Some; TriggerRule passes None, so code that
                // reads the Trigger tells the two forms apart by that option.
                return global::ParserHelper.SingleMember.NewTrigger(new Trigger(annotations, FSharpOption<Identifier>.Some(owner), name, parameters, returnType, body, positions));
            }
        }

        /// <summary>
        /// Builds one variable declaration covering all names in the identifier list at index 2,
        /// with the type at index 4, so every name shares the same annotations and type. Positions
        /// cover the annotations, the name list and the semicolon at index 5.
        /// ParserHelper.ToVariableDeclaration combines these into the value wrapped as a
        /// SingleMember.
        /// </summary>
        [Serializable]
        internal sealed class VariableMemberRule : FSharpFunc<IParseState, object>
        {
            internal static readonly VariableMemberRule Instance = new VariableMemberRule();

            public override object Invoke(IParseState parseState)
            {
                FSharpList<Annotation> annotations = (FSharpList<Annotation>)parseState.GetInput(1);
                FSharpList<Identifier> names = (FSharpList<Identifier>)parseState.GetInput(2);
                TypeDefinition type = (TypeDefinition)parseState.GetInput(4);
                ImmutableArray<Position> positions = global::ParserHelper.TokenPositions.Of(1, "Annotations", 2, "DeclarationIdentifierCommaList", 5, "T_SEMICOLON", parseState);
                return global::ParserHelper.SingleMember.NewVariable(global::ParserHelper.ToVariableDeclaration(names, annotations, type, positions));
            }
        }
    }
}

/*
 * Helpers for the parser's rule actions that turn the pieces a rule has read into syntax values.
 * After "var", the rules yield SingleMember items. ToMemberList groups each run of variables into
 * one Member.Variables section. Member's static functions then split a member list into var
 * sections, one procedure declaration, one event declaration and a trigger list, the first three
 * matching the first three parts of the Code tuple. Lists become nested sequences: procedure and
 * event sequences nest to the right, and variables, parameters and trigger properties nest to the
 * left. Each Create…Body and Create… helper passes its properties and triggers through
 * PropertiesAndTriggers, so triggers end up as trigger properties after the plain properties.
 */
using System;
using System.Collections.Immutable;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using Position = Vallavan.Syntax.Position;
using Code = System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>;

public static partial class ParserHelper
{
    /// <summary>A procedure as the rules read it: its head and its body (none for a declaration without one).</summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class Procedure
    {
        /// <summary>
        /// Stores head and body as given. The head holds annotations, scope, name, parameters, an
        /// optional return type and the head's positions. A null body is F# None.
        /// </summary>
        public Procedure(Tuple<FSharpList<Annotation>, ProcedureScope, Identifier, ParameterDeclaration, FSharpOption<ReturnType>, ImmutableArray<Position>> head,
            FSharpOption<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>> body)
        {
            Head = head;
            Body = body;
        }

        /// <summary>
        /// ToDeclaration reads Item6 of this tuple as the first part of the declaration's
        /// positions.
        /// </summary>
        public Tuple<FSharpList<Annotation>, ProcedureScope, Identifier, ParameterDeclaration, FSharpOption<ReturnType>, ImmutableArray<Position>> Head { get; }

        /// <summary>
        /// ToDeclaration tests this against null, which is how None is represented, to decide
        /// whether any body positions are appended.
        /// </summary>
        public FSharpOption<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>> Body { get; }

        /// <summary>The declaration, its positions being those of the head and then those of the body.</summary>
        public ProcedureDeclaration ToDeclaration() =>
            ProcedureDeclaration.NewProcedureDeclaration((Head, Body, Body == null ? Head.Item6 : Head.Item6.AddRange(Body.Value.Item3)));
    }

    /// <summary>A member of an object's code section.</summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class Member
    {
        /// <summary>
        /// Each constant equals the Tag override of the matching nested class, so a switch on Tag
        /// picks the same case as a type test.
        /// </summary>
        public static class Tags
        {
            public const int Procedure = 0;
            public const int Event = 1;
            public const int Trigger = 2;
            public const int Variables = 3;
        }

        /// <summary>
        /// Each of the four subclasses returns one of the Tags constants.
        /// </summary>
        public abstract int Tag { get; }

        /// <summary>
        /// The subclasses have internal constructors, so code outside this assembly builds members
        /// only through these factories.
        /// </summary>
        public static Member NewProcedure(ParserHelper.Procedure item) => new Procedure(item);

        public static Member NewEvent(Tuple<FSharpList<Annotation>, Identifier, ParameterDeclaration, ImmutableArray<Position>> item) => new Event(item);

        public static Member NewTrigger(Vallavan.Syntax.Trigger item) => new Trigger(item);

        public static Member NewVariables(Vallavan.Syntax.VariableDeclarations item) => new Variables(item);

        /// <summary>
        /// Wraps a procedure record. ProcedureDeclarations reads these in source order.
        /// </summary>
        [Serializable]
        public sealed class Procedure : Member
        {
            internal Procedure(ParserHelper.Procedure item) => Item = item;
            public override int Tag => Tags.Procedure;
            public ParserHelper.Procedure Item { get; }
        }

        /// <summary>
        /// An event head: annotations, name, parameters and positions. EventDeclarations turns each
        /// one into an EventDeclaration.
        /// </summary>
        [Serializable]
        public sealed class Event : Member
        {
            internal Event(Tuple<FSharpList<Annotation>, Identifier, ParameterDeclaration, ImmutableArray<Position>> item) => Item = item;
            public override int Tag => Tags.Event;
            public Tuple<FSharpList<Annotation>, Identifier, ParameterDeclaration, ImmutableArray<Position>> Item { get; }
        }

        /// <summary>
        /// A trigger of the code section. Triggers collects these.
        /// </summary>
        [Serializable]
        public sealed class Trigger : Member
        {
            internal Trigger(Vallavan.Syntax.Trigger item) => Item = item;
            public override int Tag => Tags.Trigger;
            public Vallavan.Syntax.Trigger Item { get; }
        }

        /// <summary>
        /// One whole var section, as ToMemberList or a var rule yields it.
        /// </summary>
        [Serializable]
        public sealed class Variables : Member
        {
            internal Variables(Vallavan.Syntax.VariableDeclarations item) => Item = item;
            public override int Tag => Tags.Variables;
            public Vallavan.Syntax.VariableDeclarations Item { get; }
        }

        /// <summary>The var sections, in source order.</summary>
        public static FSharpList<Vallavan.Syntax.VariableDeclarations> VariableDeclarations(FSharpList<Member> members) =>
            ListModule.OfSeq(members.OfType<Variables>().Select(m => m.Item));

        /// <summary>The procedures as one declaration (a sequence in source order).</summary>
        public static ProcedureDeclaration ProcedureDeclarations(FSharpList<Member> members) =>
            members.OfType<Procedure>().Select(m => m.Item.ToDeclaration()).Reverse()
                .Aggregate(ProcedureDeclaration.ProcedureDeclarationEmpty, (rest, p) => rest.IsProcedureDeclarationEmpty ? p : ProcedureDeclaration.NewProcedureDeclarationSequence((p, rest)));

        /// <summary>The event declarations as one declaration (a sequence in source order).</summary>
        public static EventDeclaration EventDeclarations(FSharpList<Member> members) =>
            members.OfType<Event>().Select(m => EventDeclaration.NewEventDeclaration(m.Item)).Reverse()
                .Aggregate(EventDeclaration.EventDeclarationEmpty, (rest, e) => rest.IsEventDeclarationEmpty ? e : EventDeclaration.NewEventDeclarationSequence((e, rest)));

        /// <summary>
        /// The triggers in source order, as an F# list; empty if there are none.
        /// </summary>
        public static FSharpList<Vallavan.Syntax.Trigger> Triggers(FSharpList<Member> members) =>
            ListModule.OfSeq(members.OfType<Trigger>().Select(m => m.Item));
    }

    /// <summary>One declaration after "var": a variable, or a procedure or trigger that follows the variables.</summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class SingleMember
    {
        /// <summary>
        /// These numbers differ from Member.Tags, where Trigger is 2 and Procedure 0. A tag is only
        /// meaningful against its own type's constants.
        /// </summary>
        public static class Tags
        {
            public const int Trigger = 0;
            public const int Procedure = 1;
            public const int Variable = 2;
        }

        /// <summary>
        /// Each subclass returns one of the constants above.
        /// </summary>
        public abstract int Tag { get; }

        /// <summary>
        /// Like Member, the subclasses have internal constructors and outside code uses these
        /// factories.
        /// </summary>
        public static SingleMember NewTrigger(Vallavan.Syntax.Trigger item) => new Trigger(item);

        public static SingleMember NewProcedure(ParserHelper.Procedure item) => new Procedure(item);

        public static SingleMember NewVariable(VariableDeclaration item) => new Variable(item);

        /// <summary>
        /// A trigger written among the declarations after "var". ToMemberList turns it into a
        /// Member.Trigger and ends the current run of variables.
        /// </summary>
        [Serializable]
        public sealed class Trigger : SingleMember
        {
            internal Trigger(Vallavan.Syntax.Trigger item) => Item = item;
            public override int Tag => Tags.Trigger;
            public Vallavan.Syntax.Trigger Item { get; }
        }

        /// <summary>
        /// A procedure after "var". ToMemberList turns it into a Member.Procedure and ends the
        /// current run of variables.
        /// </summary>
        [Serializable]
        public sealed class Procedure : SingleMember
        {
            internal Procedure(ParserHelper.Procedure item) => Item = item;
            public override int Tag => Tags.Procedure;
            public ParserHelper.Procedure Item { get; }
        }

        /// <summary>
        /// One variable declaration. Consecutive ones are joined into a single var section.
        /// </summary>
        [Serializable]
        public sealed class Variable : SingleMember
        {
            internal Variable(VariableDeclaration item) => Item = item;
            public override int Tag => Tags.Variable;
            public VariableDeclaration Item { get; }
        }

        /// <summary>
        /// The members in order; each run of variables becomes one var section with the given access
        /// modifier.
        /// </summary>
        public static FSharpList<Member> ToMemberList(FSharpList<SingleMember> members, FSharpOption<VariableAccessModifier> modifier)
        {
            // The members in the order they are emitted. They become an F# list at the end.
            var result = new System.Collections.Generic.List<Member>();
            // The variables read since the last procedure or trigger, or since the start. Null
            // means no run is open.
            VariableDeclaration run = null;
            // Turns the open run, if any, into one var section with the given modifier and no
            // positions, then clears it. The next variable then starts a new section.
            void Flush()
            {
                if (run != null)
                    result.Add(Member.NewVariables(Vallavan.Syntax.VariableDeclarations.NewVariableDeclarations((modifier, run, ImmutableArray<Position>.Empty))));
                run = null;
            }
            // A single pass, so the order of the input is kept in the output.
            foreach (SingleMember member in members)
            {
                switch (member)
                {
                case Variable v:
                    // Runs nest to the left. Variables a, b, c become Sequence(Sequence(a, b), c).
                    run = run == null ? v.Item : VariableDeclaration.NewVariableDeclarationSequence((run, v.Item));
                    break;
                case Procedure p:
                    // The flush must come before the procedure is added, so the variables read
                    // before it stay before it in the result.
                    Flush();
                    result.Add(Member.NewProcedure(p.Item));
                    break;
                case Trigger t:
                    // Same as for a procedure: the pending variables are emitted first.
                    Flush();
                    result.Add(Member.NewTrigger(t.Item));
                    break;
                }
            }
            // Closes a run that reaches the end of the input. For example, [a, b, P, c] with P a
            // procedure gives [Variables(a;b), Procedure P, Variables(c)].
            Flush();
            // An empty input adds nothing, so the result is the empty list.
            return ListModule.OfSeq(result);
        }
    }

    /// <summary>"a, b: Integer;" declares each name with the one type.</summary>
    public static VariableDeclaration ToVariableDeclaration(FSharpList<Identifier> names, FSharpList<Annotation> annotations, TypeDefinition type, ImmutableArray<Position> positions) =>
        names.Select(name => VariableDeclaration.NewVariableDeclaration((annotations, name, type, positions)))
            .Aggregate(VariableDeclaration.VariableDeclarationEmpty, (acc, v) => acc.IsVariableDeclarationEmpty ? v : VariableDeclaration.NewVariableDeclarationSequence((acc, v)));

    /// <summary>"var a; b: Integer" declares each parameter with the one type.</summary>
    public static ParameterDeclaration ToParameterDeclaration(FSharpList<Tuple<ParameterEvaluation, Identifier>> parameters, TypeDefinition type, ImmutableArray<Position> positions) =>
        parameters.Select(p => ParameterDeclaration.NewParameterDeclaration((p.Item1, p.Item2, type, positions)))
            .Aggregate(ParameterDeclaration.ParameterDeclarationEmpty,
                (acc, p) => acc.IsParameterDeclarationEmpty ? p : ParameterDeclaration.NewParameterDeclarationSequence((acc, p, positions)));

    /// <summary>The properties followed by the triggers, each as a trigger property.</summary>
    public static Property PropertiesAndTriggers(Property properties, FSharpList<Trigger> triggers) =>
        triggers.Aggregate(properties, (acc, t) => acc.IsPropertyEmpty
            ? Property.NewTriggerProperty(t)
            : Property.NewPropertySequence((acc, Property.NewTriggerProperty(t), ImmutableArray<Position>.Empty)));

    /// <summary>A label with its options (Comment, Locked, MaxLength) from the property list after it.</summary>
    public static Property CreateLabelProperty(Identifier id, string value, FSharpList<Property> options, ImmutableArray<Position> positions)
    {
        // Null stands for F# None. An option that is not found stays None in the attributes.
        FSharpOption<bool> locked = null;
        FSharpOption<string> comment = null;
        FSharpOption<int> maxLength = null;
        // Names are matched ignoring case, and a later option of the same name overwrites an
        // earlier one. Options of other kinds or names are ignored.
        foreach (Property option in options)
        {
            switch (option)
            {
            // Only a boolean property named Locked counts. An expression or string value for
            // Locked falls through and is ignored.
            case Property.BooleanProperty b when string.Equals(b.Item.Item1.Name, "Locked", StringComparison.OrdinalIgnoreCase):
                locked = FSharpOption<bool>.Some(b.Item.Item2);
                break;
            case Property.StringProperty s when string.Equals(s.Item.Item1.Name, "Comment", StringComparison.OrdinalIgnoreCase):
                comment = FSharpOption<string>.Some(s.Item.Item2);
                break;
            // MaxLength is taken only from an integer property.
            case Property.IntProperty i when string.Equals(i.Item.Item1.Name, "MaxLength", StringComparison.OrdinalIgnoreCase):
                maxLength = FSharpOption<int>.Some(i.Item.Item2);
                break;
            }
        }
        // Attributes are set whenever any option was written, even one not recognised. Options
        // ["Foo" = 1] give LabelAttributes(None, None, None), while an empty list gives None.
        FSharpOption<LabelAttributes> attributes = options.IsEmpty ? null : FSharpOption<LabelAttributes>.Some(new LabelAttributes(locked, comment, maxLength));
        return Property.NewLabelProperty((id, value, attributes, positions));
    }

    /// <summary>The text of a literal as written in a comma list.</summary>
    internal static string LiteralText(Expression e) => e switch
    {
        Expression.String s => s.Item.Item1,
        Expression.Identifier i => i.Item.Name,
        Expression.Integer n => n.Item.Item1.ToString(System.Globalization.CultureInfo.InvariantCulture),
        Expression.BigInt b => b.Item.Item1,
        Expression.Real r => r.Item.Item1,
        Expression.Date d => d.Item.Item1,
        Expression.Time t => t.Item.Item1,
        Expression.DateTime dt => dt.Item.Item1,
        _ when e.IsTrue => "true",
        _ when e.IsFalse => "false",
        _ => e.ToString(),
    };

    /// <summary>"a, 'b', 3" as one string of the literals joined by commas.</summary>
    public static string PrintLiteralExpCommaList(FSharpList<Expression> literals) => string.Join(",", literals.Select(LiteralText));

    /// <summary>The argument of an annotation, kept as written.</summary>
    public static Expression AnnotationArgumentTransformation(Identifier annotation, Expression argument) => argument;

    /// <summary>The name a dotnet type declaration is known by: the last part of its type name.</summary>
    public static Identifier CreateDotNetTypeIdentifier(Expression reference) => reference switch
    {
        Expression.Identifier i => i.Item,
        Expression.BinaryOp op => CreateDotNetTypeIdentifier(op.Item.Item3),
        Expression.String s => new Identifier(s.Item.Item1.Substring(s.Item.Item1.LastIndexOf('.') + 1), s.Item.Item2.IsDefaultOrEmpty ? Position.Empty : s.Item.Item2[0]),
        _ => throw new Exception($"Not a dotnet type name: {reference}"),
    };

    /// <summary>The properties of a sequence, in source order.</summary>
    private static System.Collections.Generic.IEnumerable<Property> PropertyItems(Property properties)
    {
        // Walks a sequence tree left part first, then right. Sequence(Sequence(a, b), c) yields a,
        // b, c, and empty properties are dropped at every level.
        if (properties is Property.PropertySequence sequence)
        {
            // The left part holds the earlier properties, so it is read first to keep source
            // order.
            foreach (Property p in PropertyItems(sequence.Item.Item1))
                yield return p;
            foreach (Property p in PropertyItems(sequence.Item.Item2))
                yield return p;
        }
        else if (!properties.IsPropertyEmpty)
            yield return properties;
    }

    /// <summary>A field is enabled unless its properties say Enabled = false.</summary>
    private static bool IsEnabled(Property properties) =>
        !PropertyItems(properties).Any(p => p switch
        {
            Property.BooleanProperty b => !b.Item.Item2 && string.Equals(b.Item.Item1.Name, "Enabled", StringComparison.OrdinalIgnoreCase),
            Property.ExpressionProperty e => e.Item.Item2.IsFalse && string.Equals(e.Item.Item1.Name, "Enabled", StringComparison.OrdinalIgnoreCase),
            _ => false,
        });

    /// <summary>
    /// The enabled flag is worked out from the plain properties before the triggers are merged in.
    /// The id, flag, name and type form the field's head tuple.
    /// </summary>
    public static Field CreateField(int id, Identifier name, TypeDefinition type, Property properties, FSharpList<Trigger> triggers, ImmutableArray<Position> positions) =>
        Field.NewField((Tuple.Create(id, IsEnabled(properties), name, type), PropertiesAndTriggers(properties, triggers), positions));

    /// <summary>
    /// A modification names an existing field and carries only the merged properties and triggers,
    /// without id, type or enabled flag.
    /// </summary>
    public static Field CreateFieldModification(Identifier name, Property properties, FSharpList<Trigger> triggers, ImmutableArray<Position> positions) =>
        Field.NewFieldModification((name, PropertiesAndTriggers(properties, triggers), positions));

    /// <summary>
    /// Modifies an existing control: target name plus the merged properties and triggers. It takes
    /// no positions.
    /// </summary>
    public static ConcreteControlChange CreateConcreteControlChangeModify(Identifier target, Property properties, FSharpList<Trigger> triggers) =>
        ConcreteControlChange.NewModify((target, PropertiesAndTriggers(properties, triggers)));

    /// <summary>
    /// The same shape as the control change, for an action.
    /// </summary>
    public static ConcreteActionChange CreateConcreteActionChangeModify(Identifier target, Property properties, FSharpList<Trigger> triggers) =>
        ConcreteActionChange.NewModify((target, PropertiesAndTriggers(properties, triggers)));

    /// <summary>
    /// The field control keeps its source expression and one position for it, passed separately
    /// from the merged properties.
    /// </summary>
    public static ConcretePageControl CreateFieldControl(Identifier name, Expression source, Property properties, FSharpList<Trigger> triggers, Position sourcePosition) =>
        ConcretePageControl.NewFieldControl(name, source, PropertiesAndTriggers(properties, triggers), sourcePosition);

    /// <summary>A usercontrol names the control add-in it shows.</summary>
    public static ConcretePageControl CreateUserControl(Identifier name, Reference controlAddIn, Property properties, FSharpList<Trigger> triggers) =>
        ConcretePageControl.NewUserControl(name, new ObjectReference(ObjectType.ControlAddIn, controlAddIn), PropertiesAndTriggers(properties, triggers));

    /// <summary>
    /// The constructor takes the elements before the merged properties, not in this method's
    /// parameter order.
    /// </summary>
    public static ReportDataItem CreateReportDataItem(Identifier name, ObjectReference table, Property properties, ReportDataItemElement elements, FSharpList<Trigger> triggers, ImmutableArray<Position> positions) =>
        new ReportDataItem(name, table, elements, PropertiesAndTriggers(properties, triggers), positions);

    /// <summary>A table without a keys section has no keys.</summary>
    public static Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Code> CreateTableBody(Property properties, Fields fields, FSharpOption<Keys> keys, FSharpOption<FieldGroups> fieldGroups,
        Code code, FSharpList<Trigger> triggers) =>
        Tuple.Create(PropertiesAndTriggers(properties, triggers), fields, keys != null ? keys.Value : Keys.NewKeys((Key.KeyEmpty, ImmutableArray<Position>.Empty)), fieldGroups, code);

    /// <summary>
    /// A page body: merged properties, the optional layout, actions and views, and the code,
    /// unchanged.
    /// </summary>
    public static Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, FSharpOption<PageViews>, Code> CreatePageBody(Property properties, FSharpOption<PageLayout> layout,
        FSharpOption<PageActions> actions, FSharpOption<PageViews> views, Code code, FSharpList<Trigger> triggers) =>
        Tuple.Create(PropertiesAndTriggers(properties, triggers), layout, actions, views, code);

    /// <summary>
    /// The same shape as a page body, with the extension forms of layout, actions and views.
    /// </summary>
    public static Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, Code> CreatePageExtensionBody(Property properties,
        FSharpOption<PageExtensionLayout> layout, FSharpOption<PageExtensionActions> actions, FSharpOption<PageExtensionViews> views, Code code, FSharpList<Trigger> triggers) =>
        Tuple.Create(PropertiesAndTriggers(properties, triggers), layout, actions, views, code);

    /// <summary>
    /// The request page tuple keeps its name and positions last. CreateReportBody and
    /// CreateXmlPortBody take this tuple as an optional part.
    /// </summary>
    public static Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Code, Identifier, ImmutableArray<Position>> CreateRequestPage(Property properties,
        FSharpOption<PageLayout> layout, FSharpOption<PageActions> actions, Code code, FSharpList<Trigger> triggers, Identifier name, ImmutableArray<Position> positions) =>
        Tuple.Create(PropertiesAndTriggers(properties, triggers), layout, actions, code, name, positions);

    /// <summary>
    /// The request page of a report extension uses the extension layout and actions.
    /// CreateReportExtensionBody takes this tuple.
    /// </summary>
    public static Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Code, Identifier, ImmutableArray<Position>> CreateRequestPageExtension(Property properties,
        FSharpOption<PageExtensionLayout> layout, FSharpOption<PageExtensionActions> actions, Code code, FSharpList<Trigger> triggers, Identifier name, ImmutableArray<Position> positions) =>
        Tuple.Create(PropertiesAndTriggers(properties, triggers), layout, actions, code, name, positions);

    /// <summary>
    /// Only the properties are changed, by merging in the triggers. Data set, request page,
    /// rendering, labels and code are passed on as given.
    /// </summary>
    public static Tuple<Property, FSharpOption<DataSet>, FSharpOption<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Code, Identifier, ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, Code>
        CreateReportBody(Property properties, FSharpOption<DataSet> dataSet, FSharpOption<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Code, Identifier, ImmutableArray<Position>>> requestPage,
            FSharpOption<Rendering> rendering, FSharpOption<Labels> labels, Code code, FSharpList<Trigger> triggers) =>
        Tuple.Create(PropertiesAndTriggers(properties, triggers), dataSet, requestPage, rendering, labels, code);

    /// <summary>
    /// Like a report body, with data set changes in place of a data set and an extension request
    /// page.
    /// </summary>
    public static Tuple<Property, FSharpOption<DataSetChanges>, FSharpOption<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Code, Identifier, ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, Code>
        CreateReportExtensionBody(Property properties, FSharpOption<DataSetChanges> dataSetChanges,
            FSharpOption<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Code, Identifier, ImmutableArray<Position>>> requestPage,
            FSharpOption<Rendering> rendering, FSharpOption<Labels> labels, Code code, FSharpList<Trigger> triggers) =>
        Tuple.Create(PropertiesAndTriggers(properties, triggers), dataSetChanges, requestPage, rendering, labels, code);

    /// <summary>
    /// An xmlport body: merged properties, the optional schema and request page, and the code.
    /// </summary>
    public static Tuple<Property, FSharpOption<XmlPortSchema>, FSharpOption<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Code, Identifier, ImmutableArray<Position>>>, Code>
        CreateXmlPortBody(Property properties, FSharpOption<XmlPortSchema> schema,
            FSharpOption<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Code, Identifier, ImmutableArray<Position>>> requestPage, Code code, FSharpList<Trigger> triggers) =>
        Tuple.Create(PropertiesAndTriggers(properties, triggers), schema, requestPage, code);
}

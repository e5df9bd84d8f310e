/*
 * Models the choice of what a method reference resolved to as a closed set of eight cases,
 * numbered by an integer tag from 0 to 7. Cases that carry a syntax node are nested subclasses
 * built by the New* factories, and the three cases without data are shared instances. The Is*
 * properties and Kind read only the tag. The static Select* helpers filter a mixed sequence by
 * runtime subclass and unwrap the payloads, and the Merge variants pass that filtered sequence on
 * to SyntaxExtensions.Merge.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Collections;
using Vallavan.Syntax;

namespace Vallavan.SymbolReference
{
    public class MethodChoice
    {
        /// <summary>
        /// Case number fixed at construction; each subclass passes its own constant to the base
        /// constructor, so a case and its tag stay paired.
        /// </summary>
        private readonly int tag;

        /// <summary>
        /// Data-less cases are created once, so every read of BuiltInMethod returns the same object
        /// with tag 2, BuiltInOperator tag 3 and Property tag 4.
        /// </summary>
        private static readonly MethodChoice builtInMethod = new MethodChoice(2);
        private static readonly MethodChoice builtInOperator = new MethodChoice(3);
        private static readonly MethodChoice property = new MethodChoice(4);

        internal MethodChoice(int tag)
        {
            this.tag = tag;
        }

        public int Tag => tag;

        public static MethodChoice NewMethod(ProcedureDeclaration item) => new Method(item);
        public bool IsMethod => Tag == 0;

        public static MethodChoice NewTrigger(Vallavan.Syntax.Trigger item) => new Trigger(item);
        public bool IsTrigger => Tag == 1;

        public static MethodChoice BuiltInMethod => builtInMethod;
        public bool IsBuiltInMethod => Tag == 2;

        public static MethodChoice BuiltInOperator => builtInOperator;
        public bool IsBuiltInOperator => Tag == 3;

        public static MethodChoice Property => property;
        public bool IsProperty => Tag == 4;

        public static MethodChoice NewDeclareMethod(EventDeclaration item) => new DeclareMethod(item);
        public bool IsDeclareMethod => Tag == 5;

        public static MethodChoice NewEventTrigger(Vallavan.Syntax.Trigger item) => new EventTrigger(item);
        public bool IsEventTrigger => Tag == 6;

        public static MethodChoice NewEvent(EventDeclaration item) => new Event(item);
        public bool IsEvent => Tag == 7;

        /// <summary>
        /// Tags 1 to 7 map to the kind of the same name; tag 0 reaches the default arm and yields
        /// Method, as would any other number.
        /// </summary>
        public MethodKind Kind =>
            Tag switch
            {
                1 => MethodKind.Trigger,
                2 => MethodKind.BuiltInMethod,
                3 => MethodKind.BuiltInOperator,
                4 => MethodKind.Property,
                5 => MethodKind.DeclareMethod,
                6 => MethodKind.EventTrigger,
                7 => MethodKind.Event,
                _ => MethodKind.Method,
            };

        /// <summary>
        /// Duplicates collapse into one set element; e.g. two Method choices and one Property give
        /// a set of two kinds, and empty input gives an empty set.
        /// </summary>
        public static FSharpSet<MethodKind> Kinds(IEnumerable<MethodChoice> items) =>
            new FSharpSet<MethodKind>(items.Select(item => item.Kind));


        // ------------------------------------------------------------------------
        // メソッド選別


        /// メソッド選別
        public static IEnumerable<ProcedureDeclaration> SelectProcedures(IEnumerable<MethodChoice> items) =>
            items.OfType<Method>().Select(item => item.Item);
        /// メソッド選別、結合済み
        public static ProcedureDeclaration SelectProceduresMerge(IEnumerable<MethodChoice> items) =>
            Vallavan.Syntax.Extensions.SyntaxExtensions.Merge(SelectProcedures(items));
        /// イベント選別、イベントのみ
        public static IEnumerable<EventDeclaration> SelectEvents(IEnumerable<MethodChoice> items) =>
            items.OfType<Event>().Select(item => item.Item);
        /// イベント選別、結合済み
        public static EventDeclaration SelectEventsMerge(IEnumerable<MethodChoice> items) =>
            Vallavan.Syntax.Extensions.SyntaxExtensions.Merge(SelectEvents(items));
        /// トリガ選別、トリガのみ
        public static IEnumerable<Vallavan.Syntax.Trigger> SelectTriggers(IEnumerable<MethodChoice> items) =>
            items.OfType<Trigger>().Select(item => item.Item);
        /// トリガイベント選別、トリガイベントのみ
        public static IEnumerable<Vallavan.Syntax.Trigger> SelectEventTriggers(IEnumerable<MethodChoice> items) =>
            items.OfType<EventTrigger>().Select(item => item.Item);

        /// <summary>
        /// Tag 0 case wrapping a procedure declaration; SelectProcedures finds these by type, not
        /// by tag.
        /// </summary>
        public class Method : MethodChoice
        {
            internal readonly ProcedureDeclaration item;

            internal Method(ProcedureDeclaration item) : base(0)
            {
                this.item = item;
            }

            public ProcedureDeclaration Item => item;
        }

        /// <summary>
        /// Tag 1 case. EventTrigger derives from MethodChoice, not from this class, so
        /// SelectTriggers skips event triggers and SelectEventTriggers skips these.
        /// </summary>
        public class Trigger : MethodChoice
        {
            internal readonly Vallavan.Syntax.Trigger item;

            internal Trigger(Vallavan.Syntax.Trigger item) : base(1)
            {
                this.item = item;
            }

            public Vallavan.Syntax.Trigger Item => item;
        }

        /// <summary>
        /// Tag 5 case holding an EventDeclaration like Event does, but no Select helper picks this
        /// type, so SelectEvents and SelectEventsMerge leave it out.
        /// </summary>
        public class DeclareMethod : MethodChoice
        {
            internal readonly EventDeclaration item;

            internal DeclareMethod(EventDeclaration item) : base(5)
            {
                this.item = item;
            }

            public EventDeclaration Item => item;
        }

        /// <summary>
        /// Tag 6 case; only SelectEventTriggers returns its trigger.
        /// </summary>
        public class EventTrigger : MethodChoice
        {
            internal readonly Vallavan.Syntax.Trigger item;

            internal EventTrigger(Vallavan.Syntax.Trigger item) : base(6)
            {
                this.item = item;
            }

            public Vallavan.Syntax.Trigger Item => item;
        }

        /// <summary>
        /// Tag 7 case, and the only type SelectEvents and SelectEventsMerge collect.
        /// </summary>
        public class Event : MethodChoice
        {
            internal readonly EventDeclaration item;

            internal Event(EventDeclaration item) : base(7)
            {
                this.item = item;
            }

            public EventDeclaration Item => item;
        }
    }
}

/*
 * Models search requests against an object index as a closed set of cases: a base class carrying
 * an integer tag and nested subclasses that each hold one payload, either a name, a number or an
 * identifier list. Constructors are internal, so outside code builds requests only through the
 * static New… factories, which return the base type. Each subclass hands a fixed tag to the base
 * constructor, so callers can branch on Tag or on the runtime type.
 */
using Microsoft.FSharp.Collections;
using Vallavan.Syntax;

namespace Vallavan.Index
{
    public static partial class ObjectIndexNode
    {
        public partial class ObjectIndexSearch
        {
            /// <summary>
            /// Case discriminator, written once by the constructor and never changed afterwards.
            /// </summary>
            internal readonly int _tag;

            /// <summary>
            /// Internal so that instances are created only from within this assembly, in practice
            /// through the nested case classes.
            /// </summary>
            internal ObjectIndexSearch(int tag)
            {
                _tag = tag;
            }

            public int Tag => _tag;

            public static ObjectIndexSearch NewKeySearch(FSharpList<Identifier> item) => new KeySearch(item);
            public static ObjectIndexSearch NewVariableSearch(string item) => new VariableSearch(item);
            public static ObjectIndexSearch NewProcedureSearch(string item1, ProcedureSearchScope item2) => new ProcedureSearch(item1, item2);
            public static ObjectIndexSearch NewEventSearch(string item) => new EventSearch(item);
            public static ObjectIndexSearch NewPropertySearch(string item) => new PropertySearch(item);
            public static ObjectIndexSearch NewTriggerSearch(string item) => new TriggerSearch(item);
            public static ObjectIndexSearch NewFieldSearch(string item) => new FieldSearch(item);
            /// <summary>
            /// Takes a field number rather than a name; for example NewFieldNumberSearch(5) gives a
            /// FieldNumberSearch with Item 5 and Tag 7.
            /// </summary>
            public static ObjectIndexSearch NewFieldNumberSearch(int item) => new FieldNumberSearch(item);
            public static ObjectIndexSearch NewPageControlSearch(string item) => new PageControlSearch(item);
            public static ObjectIndexSearch NewFormControlSearch(string item) => new FormControlSearch(item);
            public static ObjectIndexSearch NewAnySearch(string item) => new AnySearch(item);
            public static ObjectIndexSearch NewExternallyReachableSearch(string item) => new ExternallyReachableSearch(item);

            /// <summary>
            /// Yields the case class name, such as "FieldSearch", and leaves out the payload.
            /// </summary>
            public override string ToString() => GetType().Name;

            public class FieldSearch : ObjectIndexSearch
            {
                internal readonly string item;
                /// <summary>
                /// Tag 6 for every field search, whatever name is passed.
                /// </summary>
                internal FieldSearch(string item) : base(6) { this.item = item; }
                public string Item => item;
            }

            public class FieldNumberSearch : ObjectIndexSearch
            {
                internal readonly int item;
                internal FieldNumberSearch(int item) : base(7) { this.item = item; }
                public int Item => item;
            }

            public class PageControlSearch : ObjectIndexSearch
            {
                internal readonly string item;
                internal PageControlSearch(string item) : base(8) { this.item = item; }
                public string Item => item;
            }

            public class FormControlSearch : ObjectIndexSearch
            {
                internal readonly string item;
                internal FormControlSearch(string item) : base(9) { this.item = item; }
                public string Item => item;
            }

            public class AnySearch : ObjectIndexSearch
            {
                internal readonly string item;
                /// <summary>
                /// Tag 23; the shown tags are not consecutive, so branching on Tag needs the exact
                /// constants, not ranges.
                /// </summary>
                internal AnySearch(string item) : base(23) { this.item = item; }
                public string Item => item;
            }

            public class ExternallyReachableSearch : ObjectIndexSearch
            {
                internal readonly string item;
                internal ExternallyReachableSearch(string item) : base(24) { this.item = item; }
                public string Item => item;
            }
        }
    }
}

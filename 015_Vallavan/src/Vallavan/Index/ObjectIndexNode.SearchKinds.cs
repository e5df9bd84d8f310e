/*
 * Gives the search kinds value-based equality and hashing. Each nested case class passes a fixed
 * integer tag to the base constructor and keeps its payload in internal readonly fields. Hashing
 * mixes the payload's hash with a per-case seed through CombineHash. Equality first requires equal
 * tags, then casts the other object to the same case and compares payloads. The overloads taking
 * an IEqualityComparer pass it on to the identifier list and the procedure scope, while the other
 * overloads use F# generic equality and the scope's own Equals.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Index
{
    public static partial class ObjectIndexNode
    {
        public partial class ObjectIndexSearch : IEquatable<ObjectIndexSearch>, IStructuralEquatable
        {
            /// <summary>
            /// Adds a fixed constant to the value plus the hash shifted left 6 and right 2. For
            /// example, value 0 and hash 1 give 64 + 0 + (-1640531527) = -1640531463. The right
            /// shift is arithmetic, so a negative hash keeps its sign bits.
            /// </summary>
            private static int CombineHash(int value, int hash)
            {
                return -1640531527 + (value + ((hash << 6) + (hash >> 2)));
            }

            /// <summary>
            /// A null string hashes to 0 instead of throwing. This keeps null payloads usable as
            /// keys, and string.Equals below also treats two nulls as equal.
            /// </summary>
            private static int HashText(string text)
            {
                return text == null ? 0 : text.GetHashCode();
            }

            public int GetHashCode(IEqualityComparer comp)
            {
                // The second CombineHash argument is a per-case seed, so equal payloads in
                // different cases usually hash apart. For example, VariableSearch "x" uses seed 1
                // and EventSearch "x" uses seed 3. For the cases whose constructors appear here,
                // the seeds match the tags.
                switch (this)
                {
                    case KeySearch keySearch:
                        return CombineHash(keySearch.item.GetHashCode(comp), 0);
                    case VariableSearch variableSearch:
                        return CombineHash(HashText(variableSearch.item), 1);
                    case ProcedureSearch procedureSearch:
                        // Two levels of mixing: the scope's hash is first combined with seed 2,
                        // then the procedure name's hash is combined with that result. Both parts
                        // of the payload therefore affect the hash.
                        return CombineHash(HashText(procedureSearch.item1), CombineHash(procedureSearch.item2.GetHashCode(comp), 2));
                    case EventSearch eventSearch:
                        return CombineHash(HashText(eventSearch.item), 3);
                    case PropertySearch propertySearch:
                        return CombineHash(HashText(propertySearch.item), 4);
                    case TriggerSearch triggerSearch:
                        return CombineHash(HashText(triggerSearch.item), 5);
                    case FieldSearch fieldSearch:
                        return CombineHash(HashText(fieldSearch.item), 6);
                    case FieldNumberSearch fieldNumberSearch:
                        return CombineHash(fieldNumberSearch.item, 7);
                    case PageControlSearch pageControlSearch:
                        return CombineHash(HashText(pageControlSearch.item), 8);
                    case FormControlSearch formControlSearch:
                        return CombineHash(HashText(formControlSearch.item), 9);
                    case AnySearch anySearch:
                        return CombineHash(HashText(anySearch.item), 23);
                    case ExternallyReachableSearch externallyReachableSearch:
                        return CombineHash(HashText(externallyReachableSearch.item), 24);
                    default:
                        // Cases with no payload hash to their tag alone, which matches the default
                        // branch of Equals treating equal tags as equal.
                        return _tag;
                }
            }

            public sealed override int GetHashCode()
            {
                // Routes through the comparer overload with F# generic equality, so a plain
                // GetHashCode gives the same value as hashing with that comparer.
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(ObjectIndexSearch obj, IEqualityComparer comp)
            {
                // Checking tags first means every cast below hits the right case class, as long as
                // each case class passes its own distinct tag to the base constructor.
                if (obj == null || _tag != obj._tag)
                {
                    return false;
                }
                switch (this)
                {
                    case KeySearch keySearch:
                        // The identifier list is compared with the caller's comparer, so the
                        // comparer decides how Identifier elements match.
                        return keySearch.item.Equals((object)((KeySearch)obj).item, comp);
                    case VariableSearch variableSearch:
                        return string.Equals(variableSearch.item, ((VariableSearch)obj).item);
                    case ProcedureSearch procedureSearch:
                        {
                            ProcedureSearch other = (ProcedureSearch)obj;
                            // The name and the scope must both match. If the names differ, the
                            // scope comparison is skipped.
                            return string.Equals(procedureSearch.item1, other.item1) && procedureSearch.item2.Equals(other.item2, comp);
                        }
                    case EventSearch eventSearch:
                        return string.Equals(eventSearch.item, ((EventSearch)obj).item);
                    case PropertySearch propertySearch:
                        return string.Equals(propertySearch.item, ((PropertySearch)obj).item);
                    case TriggerSearch triggerSearch:
                        return string.Equals(triggerSearch.item, ((TriggerSearch)obj).item);
                    case FieldSearch fieldSearch:
                        return string.Equals(fieldSearch.item, ((FieldSearch)obj).item);
                    case FieldNumberSearch fieldNumberSearch:
                        return fieldNumberSearch.item == ((FieldNumberSearch)obj).item;
                    case PageControlSearch pageControlSearch:
                        return string.Equals(pageControlSearch.item, ((PageControlSearch)obj).item);
                    case FormControlSearch formControlSearch:
                        return string.Equals(formControlSearch.item, ((FormControlSearch)obj).item);
                    case AnySearch anySearch:
                        return string.Equals(anySearch.item, ((AnySearch)obj).item);
                    case ExternallyReachableSearch externallyReachableSearch:
                        return string.Equals(externallyReachableSearch.item, ((ExternallyReachableSearch)obj).item);
                    default:
                        // Tags were already found equal and these cases have no payload to
                        // compare.
                        return true;
                }
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                // A null or any object that is not a search yields false rather than an exception.
                ObjectIndexSearch other = obj as ObjectIndexSearch;
                if (other != null)
                {
                    return Equals(other, comp);
                }
                return false;
            }

            /// <summary>
            /// Same structure as the comparer overload, but without a caller-supplied comparer.
            /// Keep the two switches in step when adding a case, or the two forms of equality will
            /// disagree.
            /// </summary>
            public bool Equals(ObjectIndexSearch obj)
            {
                if (obj == null || _tag != obj._tag)
                {
                    return false;
                }
                switch (this)
                {
                    case KeySearch keySearch:
                        // F# generic equality compares the lists element by element using
                        // Identifier's equality.
                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<Identifier>>(keySearch.item, ((KeySearch)obj).item);
                    case VariableSearch variableSearch:
                        return string.Equals(variableSearch.item, ((VariableSearch)obj).item);
                    case ProcedureSearch procedureSearch:
                        {
                            ProcedureSearch other = (ProcedureSearch)obj;
                            // Unlike the comparer overload, this uses the scope's own Equals
                            // without passing a comparer on.
                            return string.Equals(procedureSearch.item1, other.item1) && procedureSearch.item2.Equals(other.item2);
                        }
                    case EventSearch eventSearch:
                        return string.Equals(eventSearch.item, ((EventSearch)obj).item);
                    case PropertySearch propertySearch:
                        return string.Equals(propertySearch.item, ((PropertySearch)obj).item);
                    case TriggerSearch triggerSearch:
                        return string.Equals(triggerSearch.item, ((TriggerSearch)obj).item);
                    case FieldSearch fieldSearch:
                        return string.Equals(fieldSearch.item, ((FieldSearch)obj).item);
                    case FieldNumberSearch fieldNumberSearch:
                        return fieldNumberSearch.item == ((FieldNumberSearch)obj).item;
                    case PageControlSearch pageControlSearch:
                        return string.Equals(pageControlSearch.item, ((PageControlSearch)obj).item);
                    case FormControlSearch formControlSearch:
                        return string.Equals(formControlSearch.item, ((FormControlSearch)obj).item);
                    case AnySearch anySearch:
                        return string.Equals(anySearch.item, ((AnySearch)obj).item);
                    case ExternallyReachableSearch externallyReachableSearch:
                        return string.Equals(externallyReachableSearch.item, ((ExternallyReachableSearch)obj).item);
                    default:
                        return true;
                }
            }

            /// <summary>
            /// Sealed so no case class can override it. Every equality check reaches the typed
            /// overload above.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                ObjectIndexSearch other = obj as ObjectIndexSearch;
                if (other != null)
                {
                    return Equals(other);
                }
                return false;
            }

            /// <summary>
            /// Tag 0. Searches by a list of identifiers, whose equality and hash follow the list's
            /// elements. The constructor is internal, so instances come only from inside the
            /// assembly.
            /// </summary>
            public class KeySearch : ObjectIndexSearch
            {
                internal readonly FSharpList<Identifier> item;

                internal KeySearch(FSharpList<Identifier> item) : base(0)
                {
                    this.item = item;
                }

                public FSharpList<Identifier> Item
                {
                    get { return item; }
                }
            }

            /// <summary>
            /// Tag 1. Searches by a variable name held as a plain string, compared ordinally by
            /// string.Equals.
            /// </summary>
            public class VariableSearch : ObjectIndexSearch
            {
                internal readonly string item;

                internal VariableSearch(string item) : base(1)
                {
                    this.item = item;
                }

                public string Item
                {
                    get { return item; }
                }
            }

            /// <summary>
            /// Tag 2. Carries a name plus a ProcedureSearchScope, and both take part in equality
            /// and hashing.
            /// </summary>
            public class ProcedureSearch : ObjectIndexSearch
            {
                internal readonly string item1;

                internal readonly ProcedureSearchScope item2;

                internal ProcedureSearch(string item1, ProcedureSearchScope item2) : base(2)
                {
                    this.item1 = item1;
                    this.item2 = item2;
                }

                public string Item1
                {
                    get { return item1; }
                }

                public ProcedureSearchScope Item2
                {
                    get { return item2; }
                }
            }

            /// <summary>
            /// Tag 3. Searches by event name. It is hashed with seed 3 and compared by string
            /// equality.
            /// </summary>
            public class EventSearch : ObjectIndexSearch
            {
                internal readonly string item;

                internal EventSearch(string item) : base(3)
                {
                    this.item = item;
                }

                public string Item
                {
                    get { return item; }
                }
            }

            /// <summary>
            /// Tag 4. Searches by property name. A null name is allowed and hashes to the seed
            /// mixed with 0.
            /// </summary>
            public class PropertySearch : ObjectIndexSearch
            {
                internal readonly string item;

                internal PropertySearch(string item) : base(4)
                {
                    this.item = item;
                }

                public string Item
                {
                    get { return item; }
                }
            }

            /// <summary>
            /// Tag 5. Searches by trigger name. It is hashed with seed 5 and compared by string
            /// equality.
            /// </summary>
            public class TriggerSearch : ObjectIndexSearch
            {
                internal readonly string item;

                internal TriggerSearch(string item) : base(5)
                {
                    this.item = item;
                }

                public string Item
                {
                    get { return item; }
                }
            }
        }
    }
}

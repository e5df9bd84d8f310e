/*
 * Declares two index types: a hash comparer for qualified object references that first looks each
 * reference up in the workspace symbol index, and a closed four-case result type for dependency
 * lookups. The result type works as a tagged union. Each nested case class passes a fixed tag, 0
 * to 3, to the base constructor. Callers build cases through the New* factories and test them with
 * the Is* properties, which compare that tag. Debugger attributes hide the raw fields and show
 * each case through its ToString and a matching debug view class.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Vallavan.Workspace;

namespace Vallavan.Index
{
    [Serializable]
    public sealed partial class SymbolicQualifiedObjectReferenceEqualityComparer : EqualityComparer<QualifiedObjectReference>
    {
        /// <summary>
        /// GetHashCode dereferences this index without a check, so it has to be assigned before the
        /// comparer is used.
        /// </summary>
        internal WorkspaceSymbolIndex symbols;
        /// <summary>
        /// Does the actual hashing once a reference has been looked up.
        /// </summary>
        internal IEqualityComparer<QualifiedObjectReference> qorefComparer;

        public override int GetHashCode(QualifiedObjectReference qoref)
        {
            // When the lookup returns None, which is null in C#, the reference is hashed as given.
            // Otherwise the looked-up reference is hashed. Two different references that look up
            // to the same reference therefore get the same hash code.
            FSharpOption<QualifiedObjectReference> reference = symbols.TryExactlyOneNameReference(qoref);
            QualifiedObjectReference resolved = reference != null ? reference.Value : qoref;
            return qorefComparer.GetHashCode(resolved);
        }
    }

    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public abstract class ObjectDependencyResult
    {
        /// <summary>
        /// Holds the case discriminator. It is hidden from the debugger because Tag and the Is*
        /// properties expose it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// The constructor is internal, so outside code cannot derive from this class; only the
        /// nested case classes here create instances, each passing its own fixed tag.
        /// </summary>
        internal ObjectDependencyResult(int _tag)
        {
            this._tag = _tag;
        }

        public static ObjectDependencyResult NewDependency(ObjectDependency item1, FSharpValueOption<string> _field)
        {
            return new Dependency(item1, _field);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsDependency => Tag == 0;

        public static ObjectDependencyResult NewTableRelation(Vallavan.Syntax.QualifiedName _tableOrField)
        {
            return new TableRelation(_tableOrField);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTableRelation => Tag == 1;

        public static ObjectDependencyResult NewPotentialEnumReference(string item)
        {
            return new PotentialEnumReference(item);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsPotentialEnumReference => Tag == 2;

        public static ObjectDependencyResult NewObjectsUsingPageRun0(Vallavan.Syntax.ObjectReference item)
        {
            return new ObjectsUsingPageRun0(item);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsObjectsUsingPageRun0 => Tag == 3;

        /// <summary>
        /// Tag values map to cases as follows: 0 is Dependency, 1 is TableRelation, 2 is
        /// PotentialEnumReference and 3 is ObjectsUsingPageRun0. Check the tag before casting to a
        /// case class.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag => _tag;

        /// <summary>
        /// DebuggerDisplay calls this with the nq format, so the debugger shows the case's ToString
        /// text without surrounding quotes.
        /// </summary>
        internal object __DebugDisplay()
        {
            return ToString();
        }

        [Serializable]
        [DebuggerTypeProxy(typeof(DependencyDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Dependency : ObjectDependencyResult
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ObjectDependency item1;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpValueOption<string> _field;

            /// <summary>
            /// Tag 0. The field is a value option, so an absent field is ValueNone rather than
            /// null.
            /// </summary>
            internal Dependency(ObjectDependency item1, FSharpValueOption<string> _field) : base(0)
            {
                this.item1 = item1;
                this._field = _field;
            }

            public ObjectDependency Item1 => item1;

            public FSharpValueOption<string> @field => _field;

            public override string ToString()
            {
                // Both parts are formatted with their own ToString, so an absent field appears as
                // whatever ValueNone prints.
                return $"Dependency ({item1}, {_field})";
            }
        }

        [Serializable]
        [DebuggerTypeProxy(typeof(TableRelationDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class TableRelation : ObjectDependencyResult
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Vallavan.Syntax.QualifiedName _tableOrField;

            /// <summary>
            /// Tag 1.
            /// </summary>
            internal TableRelation(Vallavan.Syntax.QualifiedName _tableOrField) : base(1)
            {
                this._tableOrField = _tableOrField;
            }

            public Vallavan.Syntax.QualifiedName tableOrField => _tableOrField;

            public override string ToString()
            {
                return $"TableRelation {_tableOrField}";
            }
        }

        [Serializable]
        [DebuggerTypeProxy(typeof(PotentialEnumReferenceDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class PotentialEnumReference : ObjectDependencyResult
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            /// <summary>
            /// Tag 2.
            /// </summary>
            internal PotentialEnumReference(string item) : base(2)
            {
                this.item = item;
            }

            public string Item => item;

            public override string ToString()
            {
                // Wraps the text in escaped quotes, so an item of Status prints as
                // PotentialEnumReference "Status".
                return $"PotentialEnumReference \"{item}\"";
            }
        }

        [Serializable]
        [DebuggerTypeProxy(typeof(ObjectsUsingPageRunDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class ObjectsUsingPageRun0 : ObjectDependencyResult
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Vallavan.Syntax.ObjectReference item;

            /// <summary>
            /// Tag 3.
            /// </summary>
            internal ObjectsUsingPageRun0(Vallavan.Syntax.ObjectReference item) : base(3)
            {
                this.item = item;
            }

            public Vallavan.Syntax.ObjectReference Item => item;

            public override string ToString()
            {
                return $"ObjectsUsingPageRun0 {item}";
            }
        }

        /// <summary>
        /// The case fields are hidden from the debugger, so these proxy classes show them again as
        /// plain properties when a case is expanded. Each proxy is attached by the
        /// DebuggerTypeProxy attribute on its case.
        /// </summary>
        internal class DependencyDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Dependency _obj;

            public DependencyDebugView(Dependency obj)
            {
                _obj = obj;
            }

            public ObjectDependency Item1 => _obj.item1;

            public FSharpValueOption<string> @field => _obj._field;
        }

        internal class TableRelationDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal TableRelation _obj;

            public TableRelationDebugView(TableRelation obj)
            {
                _obj = obj;
            }

            public Vallavan.Syntax.QualifiedName tableOrField => _obj._tableOrField;
        }

        internal class PotentialEnumReferenceDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal PotentialEnumReference _obj;

            public PotentialEnumReferenceDebugView(PotentialEnumReference obj)
            {
                _obj = obj;
            }

            public string Item => _obj.item;
        }

        /// <summary>
        /// Serves ObjectsUsingPageRun0. The link comes from the attribute on that class, not from
        /// the name, so the missing trailing 0 does not matter.
        /// </summary>
        internal class ObjectsUsingPageRunDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal ObjectsUsingPageRun0 _obj;

            public ObjectsUsingPageRunDebugView(ObjectsUsingPageRun0 obj)
            {
                _obj = obj;
            }

            public Vallavan.Syntax.ObjectReference Item => _obj.item;
        }
    }
}

/*
 * Wraps a node's property list in PropertySet<T> and supplies the F# function objects that
 * SeqModule.TryPick applies to each PropertyIndexNode<T> while searching such a list. Each picker
 * or lookup holds at most a property name, and its Invoke hands propertyNode.node, plus that name
 * where needed, to one SyntaxExtensions getter and returns that getter's option unchanged. TryPick
 * stops at the first node for which Invoke gives Some. Pickers that take no name share one
 * Instance per T, built in a static constructor. PropertySet<T> searches its list front to back,
 * while the IndexExtensions lookups reverse the list first, so the two can give different answers
 * when a name occurs twice.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Index
{
    public static partial class IndexExtensions
    {
        [Serializable]
        public sealed partial class PropertySet<T>
        {
            /// <summary>
            /// Stores the list reference as given, without copying; F# lists are immutable, so the
            /// set always sees exactly the nodes it was built with.
            /// </summary>
            internal PropertySet(FSharpList<PropertyIndexNode<T>> properties)
            {
                this.properties = properties;
            }

            /// <summary>
            /// Search order is list order, and an empty list makes every TryFind method return
            /// None, which is null as an FSharpOption.
            /// </summary>
            internal FSharpList<PropertyIndexNode<T>> properties;

            /// <summary>
            /// Returns the integer from the first node, front to back, whose TryGetIntegerProperty
            /// gives Some for name. For example, if nodes [A; B] both carry the name, this returns
            /// A's value, whereas FindIntegerProperty, which reverses the list, returns B's.
            /// </summary>
            public FSharpOption<int> TryFindIntegerProperty(string name)
            {
                return SeqModule.TryPick<PropertyIndexNode<T>, int>(new IntegerPropertyPicker<T>(name), properties);
            }

            /// <summary>
            /// Same front-to-back scan as TryFindIntegerProperty, using TryGetStringProperty for
            /// each node.
            /// </summary>
            public FSharpOption<string> TryFindStringProperty(string name)
            {
                return SeqModule.TryPick<PropertyIndexNode<T>, string>(new StringPropertyPicker<T>(name), properties);
            }

            /// <summary>
            /// Same front-to-back scan, using TryGetObjectReferenceProperty; a node that has the
            /// name but not as an object reference gives None and is skipped.
            /// </summary>
            public FSharpOption<global::Vallavan.Syntax.ObjectReference> TryFindObjectReferenceProperty(string name)
            {
                return SeqModule.TryPick<PropertyIndexNode<T>, global::Vallavan.Syntax.ObjectReference>(new ObjectReferencePropertyPicker<T>(name), properties);
            }
        }

        [Serializable]
        internal sealed class IntegerPropertyPicker<T> : FSharpFunc<PropertyIndexNode<T>, FSharpOption<int>>
        {
            /// <summary>
            /// Search name captured at construction and read on every Invoke.
            /// </summary>
            public string name;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal IntegerPropertyPicker(string name)
            {
                this.name = name;
            }

            /// <summary>
            /// TryPick calls this once per node until it returns Some; None from the getter moves
            /// the scan on to the next node.
            /// </summary>
            public override FSharpOption<int> Invoke(PropertyIndexNode<T> propertyNode)
            {
                return Vallavan.Syntax.Extensions.SyntaxExtensions.TryGetIntegerProperty(propertyNode.node, name);
            }
        }

        [Serializable]
        internal sealed class StringPropertyPicker<T> : FSharpFunc<PropertyIndexNode<T>, FSharpOption<string>>
        {
            public string name;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal StringPropertyPicker(string name)
            {
                this.name = name;
            }

            public override FSharpOption<string> Invoke(PropertyIndexNode<T> propertyNode)
            {
                return Vallavan.Syntax.Extensions.SyntaxExtensions.TryGetStringProperty(propertyNode.node, name);
            }
        }

        [Serializable]
        internal sealed class ObjectReferencePropertyPicker<T> : FSharpFunc<PropertyIndexNode<T>, FSharpOption<global::Vallavan.Syntax.ObjectReference>>
        {
            public string name;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ObjectReferencePropertyPicker(string name)
            {
                this.name = name;
            }

            public override FSharpOption<global::Vallavan.Syntax.ObjectReference> Invoke(PropertyIndexNode<T> propertyNode)
            {
                return Vallavan.Syntax.Extensions.SyntaxExtensions.TryGetObjectReferenceProperty(propertyNode.node, name);
            }
        }

        /// <summary>
        /// Same Invoke body as IntegerPropertyPicker; FindIntegerProperty builds this one for its
        /// reversed scan.
        /// </summary>
        [Serializable]
        internal sealed class IntegerPropertyLookup<T> : FSharpFunc<PropertyIndexNode<T>, FSharpOption<int>>
        {
            public string name;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal IntegerPropertyLookup(string name)
            {
                this.name = name;
            }

            public override FSharpOption<int> Invoke(PropertyIndexNode<T> propertyNode)
            {
                return Vallavan.Syntax.Extensions.SyntaxExtensions.TryGetIntegerProperty(propertyNode.node, name);
            }
        }

        /// <summary>
        /// Same Invoke body as StringPropertyPicker; FindStringProperty builds this one for its
        /// reversed scan.
        /// </summary>
        [Serializable]
        internal sealed class StringPropertyLookup<T> : FSharpFunc<PropertyIndexNode<T>, FSharpOption<string>>
        {
            public string name;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal StringPropertyLookup(string name)
            {
                this.name = name;
            }

            public override FSharpOption<string> Invoke(PropertyIndexNode<T> propertyNode)
            {
                return Vallavan.Syntax.Extensions.SyntaxExtensions.TryGetStringProperty(propertyNode.node, name);
            }
        }

        /// <summary>
        /// Goes through TryGetLiteralExpressionProperty, not GetProperty as
        /// ExpressionPropertyLookup does; FindLiteralExpressionProperty, and through it
        /// TryFindBooleanProperty, depend on this choice.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionPropertyPicker<T> : FSharpFunc<PropertyIndexNode<T>, FSharpOption<global::Vallavan.Syntax.Expression>>
        {
            public string name;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ExpressionPropertyPicker(string name)
            {
                this.name = name;
            }

            public override FSharpOption<global::Vallavan.Syntax.Expression> Invoke(PropertyIndexNode<T> propertyNode)
            {
                return Vallavan.Syntax.Extensions.SyntaxExtensions.TryGetLiteralExpressionProperty(propertyNode.node, name);
            }
        }

        /// <summary>
        /// Same Invoke body as ObjectReferencePropertyPicker; FindObjectReferenceProperty builds
        /// this one.
        /// </summary>
        [Serializable]
        internal sealed class ObjectReferencePropertyLookup<T> : FSharpFunc<PropertyIndexNode<T>, FSharpOption<global::Vallavan.Syntax.ObjectReference>>
        {
            public string name;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ObjectReferencePropertyLookup(string name)
            {
                this.name = name;
            }

            public override FSharpOption<global::Vallavan.Syntax.ObjectReference> Invoke(PropertyIndexNode<T> propertyNode)
            {
                return Vallavan.Syntax.Extensions.SyntaxExtensions.TryGetObjectReferenceProperty(propertyNode.node, name);
            }
        }

        [Serializable]
        internal sealed class CalcFormulaPicker<T> : FSharpFunc<PropertyIndexNode<T>, FSharpOption<global::Vallavan.Syntax.CalcFormula>>
        {
            /// <summary>
            /// The picker holds no state, so this single instance per closed T is shared by every
            /// FindCalcFormulaProperty call; the static constructor sets it before first use.
            /// </summary>
            internal static readonly CalcFormulaPicker<T> Instance;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal CalcFormulaPicker()
            {
            }

            /// <summary>
            /// Takes no name: the first node for which GetCalcFormula gives Some supplies the
            /// formula.
            /// </summary>
            public override FSharpOption<global::Vallavan.Syntax.CalcFormula> Invoke(PropertyIndexNode<T> propertyNode)
            {
                return Vallavan.Syntax.Extensions.SyntaxExtensions.GetCalcFormula(propertyNode.node);
            }

            static CalcFormulaPicker()
            {
                Instance = new CalcFormulaPicker<T>();
            }
        }

        [Serializable]
        internal sealed class ExpressionPropertyLookup<T> : FSharpFunc<PropertyIndexNode<T>, FSharpOption<global::Vallavan.Syntax.Expression>>
        {
            public string name;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ExpressionPropertyLookup(string name)
            {
                this.name = name;
            }

            /// <summary>
            /// Delegates to GetProperty; FindExpressionProperty uses this, and
            /// GetObsoleteStateOption reaches it through that method.
            /// </summary>
            public override FSharpOption<global::Vallavan.Syntax.Expression> Invoke(PropertyIndexNode<T> propertyNode)
            {
                return Vallavan.Syntax.Extensions.SyntaxExtensions.GetProperty(propertyNode.node, name);
            }
        }

        [Serializable]
        internal sealed class PropertyPicker<T> : FSharpFunc<PropertyIndexNode<T>, FSharpOption<Vallavan.Syntax.Property>>
        {
            public string name;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal PropertyPicker(string name)
            {
                this.name = name;
            }

            /// <summary>
            /// Returns the typed Property from GetPropertyExpectedType; TryFindBooleanProperty then
            /// inspects it by tag.
            /// </summary>
            public override FSharpOption<Vallavan.Syntax.Property> Invoke(PropertyIndexNode<T> propertyNode)
            {
                return Vallavan.Syntax.Extensions.SyntaxExtensions.GetPropertyExpectedType(propertyNode.node, name);
            }
        }

        [Serializable]
        internal sealed class NamePicker<T> : FSharpFunc<PropertyIndexNode<T>, FSharpOption<string>>
        {
            /// <summary>
            /// Shared, name-free instance that GetQualifiedObjectReference uses to scan for the
            /// node's name.
            /// </summary>
            internal static readonly NamePicker<T> Instance;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal NamePicker()
            {
            }

            public override FSharpOption<string> Invoke(PropertyIndexNode<T> propertyNode)
            {
                return Vallavan.Syntax.Extensions.SyntaxExtensions.TryGetName(propertyNode.node);
            }

            static NamePicker()
            {
                Instance = new NamePicker<T>();
            }
        }

        [Serializable]
        internal sealed class ReferenceNumberPicker<T> : FSharpFunc<PropertyIndexNode<T>, FSharpOption<int>>
        {
            /// <summary>
            /// Shared, name-free instance that GetQualifiedObjectReference uses to scan for the
            /// reference number.
            /// </summary>
            internal static readonly ReferenceNumberPicker<T> Instance;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ReferenceNumberPicker()
            {
            }

            public override FSharpOption<int> Invoke(PropertyIndexNode<T> propertyNode)
            {
                return Vallavan.Syntax.Extensions.SyntaxExtensions.TryGetReferenceNumber(propertyNode.node);
            }

            static ReferenceNumberPicker()
            {
                Instance = new ReferenceNumberPicker<T>();
            }
        }
    }
}
